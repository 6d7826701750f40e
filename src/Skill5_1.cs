/*
 * Runs a pull skill. Once the cooldown, restore and skill-role checks pass, it plays a sound,
 * starts the cooldown display and blocks other skills. It then stops the AI and tweens every enemy
 * within 10 units toward test.Gettest1() over 2 seconds. Invoke drives three timed chains: Sethure
 * repeats area damage every huerTime, Restore gives control back after SkillTime, and DateTime
 * ticks the cooldown every 0.1 s. isstarttime and Player.skillRole are the shared state that
 * reject a second cast until their chains finish.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
public class Skill5_1 : Skill
{
    public float time;

    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    int number;

    float Timenum;

    bool isstarttime=true;

    public void StartSkill()
    {
        if(!isstarttime)
        {
            return;
        }
        if(!Getrestore())
        {
            return;
        }
        if(!Player.GetInstance().skillRole)
        {
            return;
        }
        music.SetMusic5(2);
 
        CloseTx ();
        _mtext.SetActive(true);
        Timenum=time;
        isstarttime=false;
        mtext.text=time.ToString();
        mimage.fillAmount=1;

        texiao.SetSkill1(true);

        Player.GetInstance().skillRole = false;
        StartSkillAnimation(name);
        StopAiBehavior();
        Invoke("Sethure",huerTime);

        //玩家恢复
        Invoke("Restore",SkillTime);

     
        Invoke("DateTime",0.1f);


        //先找怪物
        ArrayList list=aoi.GetAOIList();

     
        // An empty AOI list is rescanned once. If it is still empty, no enemy is pulled, but the
        // damage and timer chains still run.
        if(list.Count==0)
        {
            aoi.Scanning();
            list=aoi.GetAOIList();
        }
        GameObject _object=GetPlayerObject();
        for(int i=0;i<list.Count;i++)
        {
            GameObject _obj=list[i] as GameObject;
            if (_obj == null) { continue; }
           
            //距离
            if(Vector3.Distance(_object.transform.position,_obj.transform.position)<10)
            {
                _obj.transform.DOMove(test.Gettest1().transform.position,2);
            }

        }
    }
   void Restore()
    {
        RestoreAiBehavior();
        texiao.SetSkill1(false);
        Player.GetInstance().skillRole = true;
    }

    void SetPower()
    {
        Player player=Player.GetInstance ();
        // Role IDs start at 1001, so 1001 reads Roledata[0]. For example, role_Atk 100 and
        // role_SkillXishu_1 1.5 give power 150, MinPower 135 and Maxower 165.
        int index=player.player_roleID-1001;
        int power=(int)(player.Roledata[index].data.role_Atk*player.Roledata[index].data.role_SkillXishu_1);
        MinPower=(int)(power*0.9f);
        Maxower=(int)(power*1.1f);
    }

    void Sethure()
    {
        number++;
        // Every call deals one round and number counts them. With hureNum 3, the first two calls
        // reschedule and the third stops and resets number to 0.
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
        }
  
    }

    //时间
    void DateTime()
    {
        // The text shows the value before 0.1 is subtracted, and the fill shows the value after.
        // With time 5, the first tick shows 5.0 with fill 0.98.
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
