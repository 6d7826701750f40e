/*
 * Skill component that moves monsters within 10 units of the player to OnTestPosition.Gettest1
 * over 2 seconds and damages the Gettest area hureNum times. It follows the same start, lock and
 * restore sequence as the other pulling skill. It differs in having no Xinshou check and in using
 * the SetSkill1 effect, SetMusic2(2) and role_SkillXishu_1.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class Skill2_1 : Skill
{
   
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private int number;
    private float Timenum;
    private bool isstarttime = true;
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
        music.SetMusic2(2);
        CloseTx();
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;
        texiao.SetSkill1(true);
        Player.GetInstance().skillRole = false;
        StartSkillAnimation(name);
        StopAiBehavior();

        Invoke("Sethure", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime", 0.1f);

        // StopAiBehavior empties the AOI list it fetched, so an empty list is rescanned once
        // before monsters are chosen.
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
            if (Vector3.Distance(_player.transform.position, mob.transform.position) < 10)
            {

                mob.transform.DOMove(test.Gettest1().transform.position, 2);
            }
        }
    }
    /// <summary>
    /// Runs SkillTime after the start, whatever hits Sethure still has left; it restores AI before
    /// turning the effect off and releasing the lock.
    /// </summary>
    private void Restore()
    {
        RestoreAiBehavior();
        texiao.SetSkill1(false);
        Player.GetInstance().skillRole = true;
    }
    /// <summary>
    /// Example of the power band: atk 200 and factor 1.2 give 240, so MinPower is 216 and Maxower
    /// 264.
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
    /// Each hit recomputes power and reschedules itself huerTime later until hureNum hits have
    /// landed.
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
