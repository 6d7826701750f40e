/*
 * Casts a skill that deals repeated area damage while pulling nearby enemies toward one point over
 * 2 seconds. StartSkill checks the cooldown, Getrestore() and the shared skillRole flag, then
 * schedules Sethure, Restore and the DateTime countdown. Restore ends the cast after SkillTime by
 * restoring the AI, switching off the skill-1 effect and releasing skillRole. The cooldown keeps
 * running separately until DateTime clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 战士技能1
/// </summary>
public class Skill3_1 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private int number = 0;
    private float Timenum;
    bool isstarttime = true;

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
        music.SetMusic3(2);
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

        // Uses the inherited aoi directly. An empty list gets one Scanning() and a re-read before
        // the pull.
        ArrayList list = aoi.GetAOIList();
        if (list.Count == 0)
        {
            aoi.Scanning();
            list = aoi.GetAOIList();
        }
        GameObject _player = GetPlayerObject();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject emery = list[i] as GameObject;
            if (emery == null) { continue; }
            // Only non-null entries within 10 units of the player are pulled, and all of them head
            // for the same test.Gettest1() point.
            if (Vector3.Distance(_player.transform.position, emery.transform.position) < 10)
            {
                emery.transform.DOMove(test.Gettest1().transform.position, 2);
            }
        }
    }

    private void Restore()
    {       
        RestoreAiBehavior();
        texiao.SetSkill1(false);
        Player.GetInstance().skillRole = true;
    }

    void SetPower()
    {
        Player player = Player.GetInstance();
        // Uses the first skill coefficient. Role ID 1002 reads Roledata entry 1.
        int num = player.player_roleID - 1001;
        int power = (int)(player.Roledata[num].data.role_Atk * player.Roledata[num].data.role_SkillXishu_1);
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }

    private void Sethure()
    {
        // The call that reaches hureNum ends the chain, so hureNum 4 gives four hits, the first
        // one at huerTime.
        number++;
        if (number >= hureNum)
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower);
            number = 0;
            return;
        }
        SetPower();
        harm.Skillround(test.Gettest().transform.position, MinPower, Maxower);
        Invoke("Sethure", huerTime);
    }

    private void DateTime()
    {

        // Fill is computed after the decrement. With time 2, the first tick shows 2.0 and sets the
        // fill to 1.9/2, which is 0.95.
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
            return;
        }
    }
}
