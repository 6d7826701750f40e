/*
 * Runs a slam skill with slow motion. After the usual cooldown, restore and skill-role checks, it
 * plays a sound and starts the cooldown display. It then sets Time.timeScale to 0.7, swaps in the
 * skill camera, and hides the player UI and nearby monster HP bars. At huerTime, Sethure starts
 * repeated area damage with camera shakes and SetGuaiHouTui knocks nearby monsters back. Camear
 * undoes the camera, UI and time changes, CloseTX turns the effect off, and Restore gives control
 * back after SkillTime.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using DG.Tweening;

public class Skill5_3 : Skill
{


	public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
	int number;

	float Timenum;

    bool isstarttime=true;

    public ShakeCamera shake;
    public void StartSkill()
    {
        if (!isstarttime)
        {
            return;
        }
        if (!Getrestore())
        {
            return;
        }
        if (!Player.GetInstance().skillRole)
        {
            return;
        }

        music.SetMusic5(4);
        _isRestore = false;
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount =1;

        Player.GetInstance().skillRole = false;


        texiao.SetSkill3(true);


        StartSkillAnimation(name);
        StopAiBehavior();
        Invoke("Sethure", huerTime);
		Invoke ("SetGuaiHouTui", huerTime);

        //玩家恢复
        Invoke("Restore", SkillTime);

        Invoke("DateTime", 0.1f);
        Invoke("CloseTX",3);
        // Invoke delays follow the 0.7 time scale. Camear therefore fires after about 1.43 real
        // seconds, and the 0.1 s countdown ticks also run slower until then.
        Invoke("Camear",1);

        Time.timeScale=0.7f;

        Skill_Canera _canera=GetPlayerObject().GetComponent<Skill_Canera>();
        _canera.CloseCamera(true);
        _canera.CloseUI(false);

        SetMonsterHpScale(false);
    }

    void DouDong()
    {
        shake.shake();
    }

    void SetMonsterHpScale(bool or)
    {
        //先找怪物
        ArrayList playerlist= BattleManager.GetInstance().getPlayer();
        // Only the first entry of the BattleManager player list is used as the centre for both the
        // HP-bar search and the knockback search.
        GameObject _gameobject=playerlist[0] as GameObject;


       BattleEntityAOI _aoi=_gameobject.GetComponent<BattleEntityAOI>();
        ArrayList list= _aoi.GetAOIList();
        if(list.Count==0)
        {
            _aoi.Scanning();
            list= _aoi.GetAOIList();
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject _object = list[i] as GameObject;
            // A null entry is skipped, so enemies listed after it are still reached.
            // SetGuaiHouTui does the same.
            if(_object==null)
            {
                continue;
            }
               //距离
            if (Vector3.Distance(_gameobject.transform.position, _object.transform.position) < 5)
            {
                // Each monster within 5 units gets the flag in SetUIScale: false when the skill
                // starts, true from Camear.
                MostDead md=_object.GetComponent<MostDead>();
                md.SetUIScale(or);
            }
		}
    }

    void Camear()
    {
        Time.timeScale=1;
        Skill_Canera _canera=GetPlayerObject().GetComponent<Skill_Canera>();
        _canera.CloseCamera(false);
        _canera.CloseUI(true);
        SetMonsterHpScale(true);
    }

    void CloseTX()
    {
        texiao.SetSkill3(false);
    }

    void SetGuaiHouTui()
    {
        //先找怪物
        ArrayList playerlist= BattleManager.GetInstance().getPlayer();
        GameObject _gameobject=playerlist[0] as GameObject;
        BattleEntityAOI _aoi=_gameobject.GetComponent<BattleEntityAOI>();
        ArrayList list= _aoi.GetAOIList();
        if(list.Count==0)
        {
           _aoi.Scanning();
            list= _aoi.GetAOIList();
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject _object = list[i] as GameObject;
            if(_object==null)
            {
                continue;
            }
            //距离
            if (Vector3.Distance(_gameobject.transform.position, _object.transform.position) < 5)
            {
                OnTestPosition testPosition=_object.GetComponent<OnTestPosition>();
                // Each knocked-back monster tweens to its own OnTestPosition.Gettest() point over
                // 0.2 s with OutSine easing.
                _object.transform.DOMove(testPosition.Gettest().transform.position,0.2f).SetEase(Ease.OutSine);
            }
		}
    }
	void Restore()
	{
		RestoreAiBehavior();

        Player.GetInstance().skillRole = true;

        _isRestore = true;

    }

    void SetPower()
    {
         Player player=Player.GetInstance ();
        int index=player.player_roleID-1001;
        // For example, role_Atk 200 and role_SkillXishu_3 2.0 give power 400, MinPower 360 and
        // Maxower 440.
        int power=(int)(player.Roledata[index].data.role_Atk*player.Roledata[index].data.role_SkillXishu_3);
        MinPower=(int)(power*0.9f);
        Maxower=(int)(power*1.1f);
    }

    void Sethure()
    {
        number++;
        // The final round, when number reaches hureNum, skips DouDong. hureNum 3 therefore gives
        // three damage rounds but only two shakes.
        if(number>=hureNum)
        {
            SetPower ();
            harm.Skillround(test.Gettest().transform.position,MinPower,Maxower);
            number=0;
        }
        else
        {
            SetPower ();
            harm.Skillround(test.Gettest().transform.position,MinPower,Maxower);
            Invoke("Sethure",huerTime);
            DouDong();
        }
      
    }

    //时间
    void DateTime()
    {
        if(Timenum>0.1f)
        {
            mtext.text=Timenum.ToString("F1");
            Timenum-=0.1f;

            mimage.fillAmount=Timenum/time;

            Invoke("DateTime",0.1f);
        }
        else
        {
            mtext.text="0.0";

            isstarttime=true;
            Timenum=0;
            mimage.fillAmount=0;
            _mtext.SetActive(false);
        }
    }
}
