/*
 * Skill component that moves the player to a marked point in slow motion and then deals repeated
 * area damage there. After its gates pass, StartSkill starts the cooldown readout and stops AI
 * through the base class. It then schedules by name Sethure and SetGuaiHouTui after huerTime,
 * Restore after SkillTime and the DateTime countdown every 0.1 s. Player.skillRole works as a lock
 * shared with the other skills: it is cleared at start and set again in Restore. Time.timeScale is
 * lowered for the move and put back when the tween completes.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class Skill1_1 :  Skill {

    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private int number;
    private float Timenum;
    private Boolean isstarttime = true;
    public ShakeCamera shake;
    public GameObject _object;

    public void StartSkill()
    {
        // Returns unless Xinshou is true or Xinshou_key is 3 or 99. The checks that follow reject
        // a running cooldown, an unrestored base state and a lock already held by another skill.
        if(!Player.GetInstance().Xinshou && Player.GetInstance().Xinshou_key!=3 && Player.GetInstance().Xinshou_key != 99)
        {
            return;
        }
        if (!isstarttime)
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
        music.SetMusic1(3);
        _isRestore = false;
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;

        CloseTx();
        Player.GetInstance().skillRole = false;
        texiao.SetSkill1(true);
        StartSkillAnimation(name);
        StopAiBehavior();
        // Runs after StopAiBehavior, so agents are already zero-sized, and the target is read from
        // OnTestPosition.Gettest at this moment.
        MovePlayer(test.Gettest().transform.position);
        Invoke("Sethure", huerTime);
        Invoke("SetGuaiHouTui", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime", 0.1f);
        // Runs after StopAiBehavior has emptied the AOI list it fetched, so SetMonsterHpScale
        // rescans before applying SetUIScale(false) to monsters within 5 units.
        SetMonsterHpScale(false);
        // When Xinshou is false, this sets skill2 and calls SetXianshi2 with 1 on the Skill1
        // object under Gameui.
        if(!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().skill2 = true;
            GameObject.Find("Gameui").transform.Find("Skill1").GetComponent<IsXinshou>().SetXianshi2(1);
        }
    }

    //让角色移动到指定点
    private void MovePlayer(Vector3 position)
    {
        // A timeScale of 0.4 slows everything driven by scaled time. That includes this 0.5 s
        // DOMove under DOTween's default update, which then takes about 1.25 real seconds. Invoke
        // delays pending from StartSkill stretch the same way until onComplete sets timeScale back
        // to 1.
        Time.timeScale = 0.4f;
        GameObject player = GetPlayerObject();
     Tweener tweener =  player.transform.DOMove(position, 0.5f, false);
    Skill_Canera camera =    GetPlayerObject().GetComponent<Skill_Canera>();
        camera.CloseCamera(true);
        camera.CloseUI(false);
        camera.StarAction();
        _object.SetActive(false);
     // On completion the camera and UI toggles made above are reversed and _object is shown again.
     // The shake is also queued after 0.2 s and monster UI scale is set back to true.
     tweener.onComplete = delegate () {
            Time.timeScale = 1;
            Debug.Log("移动完毕事件");
            Invoke("DouDong",0.2f);
            camera.CloseCamera(false);
            _object.SetActive(true);
            camera.CtarAction();
            camera.CloseUI(true);

            SetMonsterHpScale(true);
        };
      
    }
    private void DouDong()
    {
        shake.shake();
    }

    //设置怪物被击退
    private void SetGuaiHouTui()
    {
        // Moves each AOI monster within 5 units of the player to that monster's own
        // OnTestPosition.Gettest point over 0.2 s with OutSine easing. Null entries are skipped,
        // and an empty list triggers one rescan.
        ArrayList list = BattleManager.GetInstance().getPlayer();
        GameObject player = list[0] as GameObject;
        BattleEntityAOI _aoi = player.GetComponent<BattleEntityAOI>();
        ArrayList _list = _aoi.GetAOIList();//角色的aoi范围

        if (_list.Count == 0)
        {
            _aoi.Scanning();
            _list = _aoi.GetAOIList();
        }
        
        for (int i = 0; i < _list.Count; i++)
        {
           GameObject Object = _list[i] as GameObject;
            if (Object == null)
            {
                continue;
            }
            if (Vector3.Distance(player.transform.position, Object.transform.position) < 5)
            {
               
                 OnTestPosition testPosition = Object.GetComponent < OnTestPosition >() ;
               
                Tweener tweener= Object.transform.DOMove(testPosition.Gettest().transform.position, 0.2f, false);
                tweener.SetEase(Ease.OutSine);
              
                
            }
        }
    }
    private void SetMonsterHpScale(Boolean or)
    {
        ArrayList list = BattleManager.GetInstance().getPlayer();
        GameObject player = list[0] as GameObject;
        BattleEntityAOI _aoi = player.GetComponent<BattleEntityAOI>();
        ArrayList _list = _aoi.GetAOIList();//角色的aoi范围

        if (_list.Count == 0)
        {
            _aoi.Scanning();
            _list = _aoi.GetAOIList();
        }

        for (int i = 0; i < _list.Count; i++)
        {
            GameObject Object = _list[i] as GameObject;
            if (Object == null)
            {
                continue;
            }
            if (Vector3.Distance(player.transform.position, Object.transform.position) < 5)
            {

                Object.GetComponent<MostDead>().SetUIScale(or);


            }
        }
    }
    private   void Restore()
    {
       texiao.SetSkill1(false);

        RestoreAiBehavior();
   
        Player.GetInstance().skillRole = true;
        _isRestore = true;

    }
    /// <summary>
    /// The role data index is player_roleID minus 1001, so ID 1002 reads Roledata[1]. Power is
    /// role_Atk times role_SkillXishu_2, truncated, with a ±10% band: atk 100 and factor 1.5 give
    /// 150, MinPower 135 and Maxower 165.
    /// </summary>
    private void SetPower()
    {
        Player player = Player.GetInstance();
        int number = player.player_roleID - 1001;
        int skillpower = (int)(player.Roledata[number].data.role_Atk * player.Roledata[number].data.role_SkillXishu_2);

        MinPower =(int)( skillpower * 0.9f);
        Maxower = (int)(skillpower * 1.1f);
    }
    /// <summary>
    /// Each call hits the Gettest point with freshly computed power and reschedules itself after
    /// huerTime until hureNum hits are done, then resets the counter. With hureNum 3, calls 1 and 2
    /// hit and reschedule, and call 3 hits and stops; a hureNum of 0 or 1 gives one hit.
    /// </summary>
    private void Sethure()
    {

        number += 1;
        if (number >= hureNum)
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower);
            number = 0;
        }
        else
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower);
            Invoke("Sethure", huerTime);
        }
    }
    /// <summary>
    /// Ticks every 0.1 s: the text shows the value before the decrement, and the fill is the
    /// remaining fraction. With time 5, the first tick shows "5.0" and sets fill to 0.98. Once
    /// Timenum is 0.1 or below, the readout is zeroed and hidden, and isstarttime lets StartSkill
    /// run again.
    /// </summary>
    private void DateTime()
    {
        if (Timenum > 0.1f)
        {
            mtext.text = Timenum.ToString("F1");
            Timenum -= 0.1f;
            mimage.fillAmount = Timenum / time;
            Invoke("DateTime", 0.1f);
        }
        else
        {
            mtext.text = "0.0";
            isstarttime = true;
            Timenum = 0;
            mimage.fillAmount = 0;
            _mtext.SetActive(false);
        }
    }


}
