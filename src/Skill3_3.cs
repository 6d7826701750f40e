/*
 * Casts a skill whose end comes from tweens rather than from a fixed SkillTime. _object rises to y
 * 16 under a 0.8 time scale, ScaleRole restores normal time and shrinks the player, and SetMacer
 * then lowers _object to y 10. ReSKill and Restore release skillRole, _isRestore, the AI and the
 * player scale only when that last tween completes. Alongside this, Sethure deals repeated damage,
 * SetGuaiHouTui knocks nearby enemies back and shakes the camera, and DateTime runs the separate
 * cooldown display.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 战士技能 3
/// </summary>
public class Skill3_3 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private int number = 0;
    public float TxTime;
    private float Timenum;
    public ShakeCamera shake;
    public GameObject _object;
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
        music.SetMusic3(4);
        _isRestore = false;
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;
        CloseTx();

        Player.GetInstance().skillRole = false;
        texiao.SetSkill3(true);

        StartSkillAnimation(name);
        StopAiBehavior();

        Invoke("Sethure", huerTime);
        Invoke("SetGuaiHouTui", huerTime);
        Invoke("DateTime", 0.1f);
        Invoke("CloseTX", SkillTime);
        // This delay matches the 1.2-second rise of _object below. Both start while the time scale
        // is 0.8.
        Invoke("ScaleRole", 1.2f);
        

        Time.timeScale = 0.8f;
        _object.transform.DOMoveY(16, 1.2f);
    }

    private void ScaleRole()
    {
        Time.timeScale = 1;
        RoleScale rolescale = GetPlayerObject().GetComponent<RoleScale>();
        rolescale.SetScale(false);
        // Waits 0.8 seconds after time returns to normal before the descent starts.
        Invoke("SetMacer",0.8f);
    }

    private void SetMacer()
    {
        Tweener rolemove = _object.transform.DOMoveY(10, 1);
        // The cast lock is released here, about 3.3 real seconds after StartSkill: 1.2 seconds at
        // 0.8 scale take 1.5 real seconds, followed by the 0.8-second wait and the 1-second
        // descent.
        rolemove.onComplete = () =>
        {
            ReSKill();
            Restore();
        };
        
    }

    private void ReSKill()
    {
        Player.GetInstance().skillRole = true;
        _isRestore = true;
    }
    private void CloseTX()
    {
        texiao.SetSkill3(false);       
    }
    /// <summary>
    /// Shakes at level 18 for 0.3 seconds. ReDouDong then sets the fields to 15 and 0.2 right after
    /// the call, so they hold those values for any later shake().
    /// </summary>
    private void DouDong()
    {
        
        shake.shakeLevel = 18;
        shake.setShakeTime = 0.3f;
        shake.shake();
        ReDouDong();
    }
    private void ReDouDong()
    {
        shake.shakeLevel = 15;
        shake.setShakeTime = 0.2f;
    }

    /// <summary>
    /// Knocks back each non-null AOI entry within 5 units toward its own OnTestPosition point. The
    /// camera shakes once at the end whether or not any enemy moved.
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

        DouDong();
    }
    private void Restore()
    {
        RestoreAiBehavior();
        // Undoes the SetScale(false) from ScaleRole.
        RoleScale rolescale = GetPlayerObject().GetComponent<RoleScale>();
        rolescale.SetScale(true);
    }

    void SetPower()
    {
        Player player = Player.GetInstance();
        int num = player.player_roleID - 1001;
        // Uses the third coefficient. Min and max are 90% and 110% of the truncated product.
        int power = (int)(player.Roledata[num].data.role_Atk * player.Roledata[num].data.role_SkillXishu_3);
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }

    private void Sethure()
    {
        // Chain of hureNum hits spaced huerTime apart. hureNum 2 gives hits at huerTime and at
        // twice huerTime.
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

        // Counts down from time in 0.1 steps. At 0.1 or below, it shows 0.0, hides _mtext and
        // allows the next cast.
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
