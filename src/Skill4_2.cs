/*
 * Casts a dash skill. StartSkill plays Skill1_a and shakes the camera, and after 0.3 seconds
 * MoveRole starts the hit chain, shrinks the player, and moves the player to the front point and
 * the skill-2 effect to the back point over 0.5 seconds. When the effect arrives, it is snapped to
 * the player, the scale is restored, Skill1_b plays, and Restore follows 0.2 seconds later. No
 * SkillTime timer is used; the cast ends from that tween callback, while DateTime runs the
 * cooldown separately.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 法师技能 2
/// </summary>
public class Skill4_2 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private int number = 0;
    private float Timenum;
    public ShakeCamera shake;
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
        music.SetMusic4(3);
        CloseTx();
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;
        texiao.SetSkill2(true);

        Player.GetInstance().skillRole = false;

        // name is assigned before each StartSkillAnimation call. After a cast it holds Skill1_b
        // until the next cast sets Skill1_a again.
        name = "Skill1_a";
        StartSkillAnimation(name);
        StopAiBehavior();
        

        Invoke("DateTime", 0.1f);
        Invoke("MoveRole",0.3f);
        DouDong();
    }

    private void MoveRole()
    {
        // The first hit lands as the dash starts, and Sethure reschedules the rest huerTime apart.
        Sethure();
        GetPlayerObject().GetComponent<RoleScale>().SetScale(false);
        Vector3 pos = GetPlayerObject().GetComponent<SkillPosition>().GetQian().transform.position;
        GetPlayerObject().transform.DOMove(pos,0.5f);
        Vector3 pos1 = GetPlayerObject().GetComponent<SkillPosition>().GetHou().transform.position;
        // This 0.5-second tween starts together with the player's own 0.5-second move above.
        Tweener move = texiao.GetSkill2().transform.DOMove(pos1,0.5f);
        move.onComplete = () =>
        {
            // A 0.01-second tween snaps the effect to the player's position at this moment.
            texiao.GetSkill2().transform.DOMove(GetPlayerObject().transform.position,0.01f);
            GetPlayerObject().GetComponent<RoleScale>().SetScale(true);
            name = "Skill1_b";
            StartSkillAnimation(name);
            // Restore releases skillRole about 1 second after the cast: 0.3, plus 0.5, plus 0.2.
            Invoke("Restore", 0.2f);
        };

        
    }
    private void DouDong()
    {
        shake.shake();
    }
    /// <summary>
    /// Knocks back non-null AOI entries within 5 units of the first player object, each to its own
    /// OnTestPosition point.
    /// </summary>
    private void SetGuaiHouTui()
    {
        ArrayList myRole = BattleManager.GetInstance().getPlayer();
        GameObject parentRole = myRole[0] as GameObject;
        BattleEntityAOI aoiparnet = parentRole.GetComponent<BattleEntityAOI>();
        ArrayList list = aoiparnet.GetAOIList();
        if (list.Count == 0)
        {
            aoiparnet.Scanning();
            list = aoiparnet.GetAOIList();
        }

        for (int i = 0; i < list.Count; i++)
        {
            GameObject emery = list[i] as GameObject;
            if (emery == null)
            {
                continue;
            }

            if (Vector3.Distance(parentRole.transform.position, emery.transform.position) < 5)
            {
                OnTestPosition testPosition = emery.GetComponent<OnTestPosition>();

                emery.transform.DOMove(testPosition.Gettest().transform.position, 0.2f).SetEase(Ease.OutSine);

            }
        }
    }
    private void Restore()
    {
        RestoreAiBehavior();
        texiao.SetSkill2(false);
        Player.GetInstance().skillRole = true;
    }

    void SetPower()
    {
        Player player = Player.GetInstance();
        int num = player.player_roleID - 1001;
        // Uses role_SkillXishu_2. Both ends of the range are truncated to int.
        int power = (int)(player.Roledata[num].data.role_Atk * player.Roledata[num].data.role_SkillXishu_2);
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }

    private void Sethure()
    {
        // Only the last hit of the chain also knocks enemies back, before its damage. Earlier hits
        // only deal damage.
        number++;
        if (number >= hureNum)
        {
            SetPower();
            SetGuaiHouTui();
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

        // The fill follows Timenum / time, so halfway through the countdown the bar reads 0.5.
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
