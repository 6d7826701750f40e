/*
 * Death. Dead handles a fighter's one death (deadType): the hero's ends the battle through
 * LoseGame; a monster's goes to SetRemObject. Harm calls SetRemObject itself on a kill: the
 * monster leaves the battle, drops its gold and exp, counts the kill and is removed; when the wave
 * is gone the next wave (1 s later), the boss (in the tutorial after step 5) or the win follows.
 */
using UnityEngine;
using AchievementNamespace;

public class SoldierAI_Dead : SoldierAI
{
    public void Dead()
    {
        if (!soldier.deadType)
        {
            return;
        }
        soldier.deadType = false;
        if (gameObject.tag == "Player")
        {
            GetComponent<RoleAttck>().StopAttctThinking();
            Player.GetInstance().buffButton = false;
            lose.OnLoseGmae();
        }
        else
        {
            SetRemObject();
        }
    }

    public void SetRemObject()
    {
        Player p = Player.GetInstance();
        BattleManager manager = BattleManager.GetInstance();
        manager.RemoveSoldier(soldier);
        if (aoi.Enable)   // 刚出生(Start之前)就被打死的怪物还没有AI可停
        {
            aiControl.StopAI();
        }
        most.OnDead();
        gold.SetGold();
        SetExp();
        AchievementStatic.instance.Set(AchievementType.KillMonsterNum, 1);
        Destroy(gameObject, 3f);

        if (manager.getMonsters().Count != 0)
        {
            return;
        }
        if (manager.GetlistCount() > 0)
        {
            // 下一波稍后出现, 不在Harm遍历怪物列表时加入
            Invoke("ShuaXinMonster", 1f);
        }
        else if (manager.GetBossCount() > 0)
        {
            // 新手引导: 第四波后先升级技能 (步骤5), 关闭技能面板后出Boss
            if (!p.Xinshou && p.Xinshou_key == 4)
            {
                p.Xinshou_key = 5;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou5(true);
            }
            else
            {
                GameObject.Find("UI").GetComponent<BossTishi>().SetBossTishi();
            }
        }
        else
        {
            win.OnWinGame();
        }
    }

    private void ShuaXinMonster()
    {
        BattleManager.GetInstance().RefreshMonsters2();
    }

    // 经验: 玩家和出战英雄
    private void SetExp()
    {
        Player p = Player.GetInstance();
        MonsterDate date = p.monsterdate[p.GuankaID - 1];
        int exp = p.Boss_ShuaXin ? date.XiaoExp : date.BossExp;
        p.MoniExp += exp;
        bool lvUp = p.AddExp(exp);
        if (p.AddWLWExp(p.player_roleID - 1001, exp))
        {
            GameObject role = BattleManager.GetInstance().getPlayer()[0] as GameObject;
            role.GetComponent<OnTestPosition>().OnUpLv();
        }
        InfoGameDate info = FindObjectOfType(typeof(InfoGameDate)) as InfoGameDate;
        info.UpUIJingYan();
        if (lvUp)
        {
            GameObject.Find("UI").transform.Find("ShengJi").gameObject.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public override void StopThinking()
    {
    }
}
