/*
 * On InitBuff: the three battle item buttons (OnBuff1..3) use an item of the slot InitBuff filled
 * and start its buff from the BuffTxT row (buff_ShuxingID 1 damage, 2 attack, 3 armor, 4 max HP,
 * 5 healing over time, 6 instant heal, 7 shield, 8 invincible, 9 damage reflection). The Player's
 * buff fields that Harm reads hold it for buff_time seconds, then go back to 0; using the same
 * kind again starts it anew. CloseHuDun ends the shield.
 */
using UnityEngine;
using AchievementNamespace;

/// <summary>
/// Buff state lives in the Player's fields, where Harm and the HUD read it, while this component
/// keeps only hpUp. Every timer is an Invoke by method name, so each string passed to Invoke,
/// CancelInvoke or SetTime must match a method below exactly.
/// </summary>
public class Buff : MonoBehaviour
{
    private InitBuff initbuff;
    /// <summary>
    /// The exact amount the current max-HP buff added to MaxLife, so that CloseHpUP can take back
    /// the same amount. A value of 0 means no such buff is active.
    /// </summary>
    private int hpUp;   // 生命提升加的血量

    void Start()
    {
        initbuff = GetComponent<InitBuff>();
        // 上一场战斗留下的Buff清零
        Player p = Player.GetInstance();
        p.buff_ZhengShang = 0;
        p.buff_ZhengGong = 0;
        p.buff_ZhengFang = 0;
        p.buff_HpUP = 0;
        p.buff_TimeHp = 0;
        p.buff_TimeHpBool = false;
        p.buff_hp = 0;
        p.buff_HuDun = 0;
        p.buff_HuDunBool = false;
        p.buff_WuDi = false;
        p.buff_fanshang = 0;
    }

    public void OnBuff1()
    {
        UseBuff(0);
    }

    public void OnBuff2()
    {
        UseBuff(1);
    }

    public void OnBuff3()
    {
        UseBuff(2);
    }

    /// <summary>
    /// The index i is the slot (0 to 2) into the parallel arrays GameItem, buffNumber and buffID
    /// and into InitBuff's itemnum and buffbutton. The item is spent and the achievement is counted
    /// before the buff row is looked up.
    /// </summary>
    private void UseBuff(int i)
    {
        Player p = Player.GetInstance();
        if (!p.buffButton || p.buffNumber[i] <= 0)
        {
            return;
        }
        p.UseItem(p.GameItem[i]);
        p.buffNumber[i]--;
        initbuff.itemnum[i].text = p.buffNumber[i].ToString();
        if (p.buffNumber[i] <= 0)
        {
            initbuff.buffbutton[i].SetActive(false);
            p.selected[System.Array.IndexOf(p.selected, p.GameItem[i])] = 0;   // 用完: 不再带入下一场
        }
        p.GameBuffUseNumber++;
        AchievementStatic.instance.Set(AchievementType.SingleBattleItemUseNum, p.GameBuffUseNumber);
        // The BuffTxT row is matched by buff_id. If no row matches, the item is still used up but
        // no buff starts.
        for (int k = 0; k < p.buff.Length; k++)
        {
            if (p.buff[k].buff_id == p.buffID[i])
            {
                SetBuff(p.buff[k]);
                break;
            }
        }
    }

    private void SetBuff(BuffTxT date)
    {
        Player p = Player.GetInstance();
        GameObject role = GetRole();
        Soldier soldier = role.GetComponent<Soldier>();
        HpSoldier hp = role.GetComponent<HpSoldier>();
        OnTestPosition test = role.GetComponent<OnTestPosition>();
        test.SetBuffText(date.buff_name);
        test.SetBuff(true);
        // Cancelling first gives the newest buff's name a full 2 seconds on screen, even when an
        // earlier name was still showing.
        CancelInvoke("CloseBuffText");
        Invoke("CloseBuffText", 2f);

        switch (date.buff_ShuxingID)
        {
            case 1:
                p.buff_ZhengShang = date.buff_zhi;
                SetTime("CloseZhengShang", date.buff_time);
                break;
            case 2:
                p.buff_ZhengGong = date.buff_zhi;
                SetTime("CloseZhengGong", date.buff_time);
                break;
            case 3:
                p.buff_ZhengFang = date.buff_zhi;
                SetTime("CloseZhengFang", date.buff_time);
                break;
            case 4:
                // The previous raise is undone first, so raises never stack. For example, MaxLife
                // is 1000 with buff_type 2 and buff_zhi 0.2, giving hpUp 200 and MaxLife 1200.
                // Using the item again removes the 200, then adds 20% of 1000 again, not 20% of
                // 1200.
                CloseHpUP();
                p.buff_HpUP = date.buff_zhi;
                hpUp = GetZhi(date, soldier.MaxLife);
                soldier.MaxLife += hpUp;
                soldier.life += hpUp;
                hp.SetHpScale();
                hp.PanDuanPingXue();
                SetTime("CloseHpUP", date.buff_time);
                break;
            case 5:
                // The heal per tick is computed once, from MaxLife at the moment of use. Ticks
                // start 1 second later and repeat each second until CloseTimeHp cancels them.
                p.buff_TimeHp = GetZhi(date, soldier.MaxLife);
                p.buff_TimeHpBool = true;
                CancelInvoke("TimeHp");
                InvokeRepeating("TimeHp", 1f, 1f);
                SetTime("CloseTimeHp", date.buff_time);
                break;
            case 6:
                // buff_hp is set and then cleared within this case, so an instant heal leaves no
                // lasting value for other code to read.
                p.buff_hp = GetZhi(date, soldier.MaxLife);
                AddHp((int)p.buff_hp);
                p.buff_hp = 0;
                break;
            case 7:
                // The shield starts full, with MaxHuDun and HuDun both set to the computed amount.
                p.buff_HuDun = GetZhi(date, soldier.MaxLife);
                p.buff_HuDunBool = true;
                soldier.MaxHuDun = (int)p.buff_HuDun;
                soldier.HuDun = soldier.MaxHuDun;
                hp.SetHuDun(true);
                hp.SetHuDunScale();
                SetTime("CloseHuDun", date.buff_time);
                break;
            case 8:
                p.buff_WuDi = true;
                SetTime("CloseWuDi", date.buff_time);
                break;
            case 9:
                p.buff_fanshang = date.buff_zhi;
                SetTime("CloseFanShang", date.buff_time);
                break;
        }
    }

    // 数值(buff_type 1)或百分比(2)
    private int GetZhi(BuffTxT date, int value)
    {
        // Percent rows scale the given value and truncate the result toward zero, for example 0.25
        // of 803 gives 200. Other rows return buff_zhi as it is, for example 50 gives 50. Cases 1,
        // 2, 3 and 9 skip this method and store buff_zhi raw.
        if (date.buff_type == 2)
        {
            return (int)(value * date.buff_zhi);
        }
        return (int)date.buff_zhi;
    }

    private void SetTime(string close, float time)
    {
        // Cancelling the older end timer lets a reused buff run its full buff_time. Without it,
        // the earlier timer would end the new buff early.
        CancelInvoke(close);
        Invoke(close, time);
    }

    private GameObject GetRole()
    {
        return BattleManager.GetInstance().getPlayer()[0] as GameObject;
    }

    private void AddHp(int num)
    {
        GameObject role = GetRole();
        Soldier soldier = role.GetComponent<Soldier>();
        // A dead hero (life below 1) is not healed. Note that SetJiaXue is shown the full num even
        // when the heal was capped at MaxLife.
        if (soldier.life < 1)
        {
            return;
        }
        soldier.life += num;
        if (soldier.life > soldier.MaxLife)
        {
            soldier.life = soldier.MaxLife;
        }
        HpSoldier hp = role.GetComponent<HpSoldier>();
        hp.SetJiaXue(num);
        hp.SetHpScale();
        hp.PanDuanPingXue();
    }

    private void TimeHp()
    {
        AddHp((int)Player.GetInstance().buff_TimeHp);
    }

    private void CloseBuffText()
    {
        GetRole().GetComponent<OnTestPosition>().SetBuff(false);
    }

    private void CloseZhengShang()
    {
        Player.GetInstance().buff_ZhengShang = 0;
    }

    private void CloseZhengGong()
    {
        Player.GetInstance().buff_ZhengGong = 0;
    }

    private void CloseZhengFang()
    {
        Player.GetInstance().buff_ZhengFang = 0;
    }

    private void CloseHpUP()
    {
        // This method also runs directly from case 4, so it cancels its own pending timer to stop
        // a stale call from ending the new raise.
        CancelInvoke("CloseHpUP");
        Player.GetInstance().buff_HpUP = 0;
        if (hpUp == 0)
        {
            return;
        }
        GameObject role = GetRole();
        Soldier soldier = role.GetComponent<Soldier>();
        soldier.MaxLife -= hpUp;
        // Life is lowered to the reduced MaxLife, so the hero never ends up above the maximum.
        if (soldier.life > soldier.MaxLife)
        {
            soldier.life = soldier.MaxLife;
        }
        hpUp = 0;
        role.GetComponent<HpSoldier>().SetHpScale();
    }

    private void CloseTimeHp()
    {
        CancelInvoke("TimeHp");
        Player.GetInstance().buff_TimeHp = 0;
        Player.GetInstance().buff_TimeHpBool = false;
    }

    private void CloseWuDi()
    {
        Player.GetInstance().buff_WuDi = false;
    }

    private void CloseFanShang()
    {
        Player.GetInstance().buff_fanshang = 0;
    }

    // 护盾结束
    public void CloseHuDun()
    {
        // This method may run before its timer fires, so the pending call is cancelled. Otherwise
        // that call would later end a shield started after this one.
        CancelInvoke("CloseHuDun");
        Player p = Player.GetInstance();
        p.buff_HuDun = 0;
        p.buff_HuDunBool = false;
        GameObject role = GetRole();
        role.GetComponent<Soldier>().HuDun = 0;
        role.GetComponent<HpSoldier>().SetHuDun(false);
    }
}
