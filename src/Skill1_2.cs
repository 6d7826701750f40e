/*
 * Skill component that moves nearby monsters to one point and damages that area several times.
 * After the same gate, cooldown and lock checks as the other skills, StartSkill stops AI and
 * schedules Sethure, Restore and the DateTime countdown. It then tweens each AOI monster within 10
 * units to OnTestPosition.Gettest1 over 2 seconds. Restore hands control back and releases
 * Player.skillRole.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class Skill1_2 : Skill {

    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private float Timenum;
    private int number;
    private Boolean isstarttime = true;
    public  void StartSkill()
    {
        // Proceeds only when Xinshou is true or Xinshou_key is 2 or 99.
        if (!Player.GetInstance().Xinshou && Player.GetInstance().Xinshou_key != 2 && Player.GetInstance().Xinshou_key != 99)
        {
            return;
        }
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
        CloseTx();
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;
        texiao.SetSkill2(true);
        Player.GetInstance().skillRole =false;
        StartSkillAnimation(name);
        StopAiBehavior();
        Invoke("Sethure", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime",0.1f);
        music.SetMusic1(2);
        // StopAiBehavior has just emptied the list it fetched, so an empty list triggers one
        // Scanning before monsters are moved.
        ArrayList aoilist = aoi.GetAOIList();
        if (aoilist.Count == 0)
        {
            aoi.Scanning();
            aoilist = aoi.GetAOIList();
        }
       GameObject _player = GetPlayerObject();
       
        for (int i = 0; i < aoilist.Count; i++)
        {
           GameObject mob = aoilist[i] as GameObject;
            if (mob == null) { continue; }
            if (Vector3.Distance(_player.transform.position, mob.transform.position)<10)
            {
                
                mob.transform.DOMove(test.Gettest1().transform.position, 2);
            }
        }
        // When Xinshou is false, this sets skill1 and calls SetXianshi2 with 0.
        if(!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().skill1 = true;
            GameObject.Find("Gameui").transform.Find("Skill1").GetComponent<IsXinshou>().SetXianshi2(0);
        }
    }
   
    private void Restore()
    {
        RestoreAiBehavior();
        texiao.SetSkill2(false);
        Player.GetInstance().skillRole = true;
    }
    /// <summary>
    /// Uses the same ±10% band as the sibling skills, with role_SkillXishu_1 as the factor: atk 100
    /// and factor 2 give MinPower 180 and Maxower 220.
    /// </summary>
    private void SetPower()
    {
        Player player = Player.GetInstance();
        int number = player.player_roleID - 1001;
        int skillpower = (int)(player.Roledata[number].data.role_Atk * player.Roledata[number].data.role_SkillXishu_1);

        MinPower = (int)(skillpower * 0.9f);
        Maxower = (int)(skillpower * 1.1f);
    }
    /// <summary>
    /// Deals hureNum hits huerTime apart, recomputing power each time, and resets the counter after
    /// the last one.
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
