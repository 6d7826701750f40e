using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    static float Dist(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position);

    static bool AllNear(float reach) => Battle.Monsters.Count > 0 && Battle.Monsters.All(m => Dist(m, Battle.Hero.transform) < reach);

    // The numbers of the damage texts (clones of `template`) under a fighter's HP bar.
    static int[] Hits(Component fighter, string template) =>
        fighter.GetComponent<HpSoldier>().hp_show.GetComponentsInChildren<Text>(true)
            .Where(t => t.name == template + "(Clone)").Select(t => int.Parse(t.text)).ToArray();

    [Fact]
    public void BattleStartShowsTheHeroTheFirstWaveTheHudAndTheChosenItems()
    {
        Player p = Battle.Select(stage: 2, hero: 1003);
        p.AddItem(500004, 2);
        p.AddItem(500010, 1);
        Game.Do("call Item/500010 OnItem", "call Item/500004 OnItem");
        p.GuankaCoefficient = 1.5f;                         // as in a second round
        Battle.Go();

        Soldier hero = Battle.Hero.GetComponent<Soldier>();
        Assert.Contains(Enumerable.Range(0, 9), i => Game.Obj("R_" + i).transform.position == hero.transform.position);
        Assert.Equal((720, 720, 18, 60, 0.15f, 0.06f), (hero.life, hero.MaxLife, hero.Armor, hero.Power, hero.Baoji, hero.ShanBi));
        Assert.Equal("1", hero.GetComponent<OnTestPosition>().LV.text);

        // Stage 2's first wave: three of monster type 2 (hp 0.9, armor 0.8, atk 1.2) in a room next to the hero.
        Vector3 room = Game.Obj("R_" + p.Player_Position).transform.position;
        Assert.Equal(new[] { "Monster1", "Monster2", "Monster3" }, Battle.Monsters.Select(m => m.name));
        foreach (Soldier m in Battle.Monsters)
        {
            Assert.Equal(2, m.id);
            Assert.Equal(((int)(104 * 0.9f * 1.5f), (int)(104 * 0.9f * 1.5f), (int)(12 * 0.8f * 1.5f), (int)(24 * 1.2f * 1.5f)), (m.life, m.MaxLife, m.Armor, m.Power));
            Assert.Equal(0.05f * 1.5f, m.Baoji, 4);
            Vector3 d = m.transform.position - room;
            Assert.True(d.x >= 1 && d.x <= 10 && d.z >= 1 && d.z <= 10, "spawned at " + d);
        }

        Assert.Equal(("2", "1", "3000", "0", "0.0%"), (Game.Text("Gameui/GuankaNumber"), Game.Text("Gameui/Lv"),
            Game.Text("Gameui/Gold"), Game.Text("Gameui/Zuan"), Game.Text("Gameui/ExpText")));
        for (int id = 1001; id <= 1005; id++) Assert.Equal(id == 1003, Game.Shown("Gameui/Skill" + id));

        // The items in the order chosen, with their counts and buffs; the third slot stays hidden.
        Assert.Equal(new[] { 500010, 500004, 0 }, p.GameItem);
        Assert.Equal(new[] { 7, 1, 0 }, p.buffID);
        Assert.Equal(("1", "2"), (Game.Text("InitBuff/Buff1/Num"), Game.Text("InitBuff/Buff2/Num")));
        Assert.Equal("Image/Item/500010", Game.Obj("InitBuff/Buff1/Icon").GetComponent<Image>().overrideSprite.name);
        Assert.False(Game.Shown("InitBuff/Buff3"));
        Game.NoErrors();
    }

    [Fact]
    public void TheFightFindsClosesInHurtsKillsDropsAndBringsTheWavesAndTheBoss()
    {
        Player p = Battle.Start();
        Soldier hero = Battle.Hero.GetComponent<Soldier>();
        float far = Battle.Monsters.Min(m => Dist(m, hero));
        Assert.True(far > 5);

        // A tap while the hero runs to the monsters does nothing.
        Assert.True(Battle.Until(() => !p.GameHitButton, 3));
        Game.Do("call Monster1 OnAttck", "wait 0.5");
        Assert.All(Battle.Monsters, m => Assert.Equal(100, m.life));

        // They find each other and close in; the monsters hit the hero: HP bar and damage text.
        Assert.True(Battle.Until(() => AllNear(4) && p.GameHitButton, 10));
        Assert.Contains(Battle.Monsters, m => m == hero.Enemy);
        Assert.All(Battle.Monsters, m => Assert.Same(hero, m.Enemy));
        Assert.True(Battle.Until(() => hero.life < 800, 5));
        Assert.True(Game.Shown(hero.name + "/UI/Hp"));
        Assert.Equal(hero.life / 800f, hero.GetComponent<HpSoldier>().slider.value);
        Assert.Equal(800 - hero.life, Hits(hero, "HeroHarmText").Sum() + Hits(hero, "BaojiText").Sum());
        Assert.False(Game.Shown("Gameui/xueliang"));

        // The tap hits the monsters in reach at once (unless one dodges); their damage shows over them.
        Game.Do("call " + hero.name + " OnAttck");
        Assert.Contains(Battle.Monsters, m => m.life < 100);
        foreach (Soldier m in Battle.Monsters)
        {
            Assert.Equal(100 - m.life, Hits(m, "HarmText").Sum() + Hits(m, "BaojiText").Sum());
            Assert.Equal(m.life / 100f, m.GetComponent<HpSoldier>().slider.value);
        }

        // A kill: gold (10-20) and exp (5) to the Player and the HUD, the kill counted, the body gone 3 s later.
        Soldier[] wave = Battle.Monsters.ToArray();
        Assert.True(Battle.TapUntil(() => Battle.Monsters.Count < 3, 10));
        int kills = 3 - Battle.Monsters.Count;
        Soldier dead = wave.First(m => !Battle.Monsters.Contains(m));
        Assert.True(dead.transform.Find("SiWang").gameObject.activeSelf);
        Assert.False(dead.transform.Find("Role").gameObject.activeSelf || dead.transform.Find("Canvas").gameObject.activeSelf);
        Assert.InRange(p.gold - 3000, 10 * kills, 20 * kills);
        Assert.Equal(p.gold - 3000, p.MoniGold);
        Assert.Equal(p.gold.ToString(), Game.Text("Gameui/Gold"));
        Assert.Equal((5 * kills, 5 * kills), (p.player_exp, p.MoniExp));
        Assert.Equal((5 * kills).ToString("F1") + "%", Game.Text("Gameui/ExpText"));
        Assert.Equal(5 * kills, p.Roledata[0].Role_exp);
        Assert.Equal(kills, p.achievementSaveInfo[0].completeNum);
        Assert.True(Battle.Until(() => dead == null, 3.1f));

        // A wave gone, the table's next one comes 1 s later; after the fourth the boss warning, then the boss.
        Assert.True(Battle.TapUntil(() => Battle.Monsters.Count == 0, 10));
        float gone = Time.time;
        Assert.True(Battle.Until(() => Battle.Monsters.Count > 0, 1.1f));
        Assert.InRange(Time.time - gone, 0.95f, 1.05f);
        int[][] waves = { new[] { 1, 1, 1 }, new[] { 2, 2, 2 }, new[] { 1, 1, 2, 2 }, new[] { 2, 2, 1, 1 } };
        Assert.Equal(waves[BattleManager.GetInstance().GetShuaXinKey() - 1], Battle.Monsters.Select(m => m.id));
        Assert.True(Battle.TapUntil(() => Game.Shown("UI/BossTishi"), 40));
        Assert.Empty(Battle.Monsters);
        Assert.False(p.Boss_ShuaXin);
        Assert.Equal(70, p.player_exp);                     // 14 monsters
        Assert.True(Battle.Until(() => Battle.Monsters.Count == 1, 2.1f));
        Assert.False(Game.Shown("UI/BossTishi"));
        Soldier boss = Battle.Monsters[0];
        Assert.Equal((1, 400, 15, 40, 2f), (boss.id, boss.MaxLife, boss.Armor, boss.Power, boss.transform.localScale.x));

        // The boss drops the stage's boss gold (50; the win adds the stage's 100) and exp (30): a level up.
        (int gold, int exp) = (p.MoniGold, p.MoniExp);
        boss.life = 1;
        Assert.True(Battle.TapUntil(() => Battle.Monsters.Count == 0, 10));
        Assert.Equal((gold + 50 + 100, exp + 30, 2, 0), (p.MoniGold, p.MoniExp, p.player_lv, p.player_exp));
        Assert.True(Game.Shown("UI/ShengJi"));
        Assert.Equal((2, "2"), (p.Roledata[0].Role_lv, Game.Text(hero.name + "/UI/LV")));   // the hero's 80 exp too
        Game.NoErrors();
    }

    // A tap's attack ends with its wave: the next one, come into reach, takes no blow of it (the
    // hero's AI meets it, where the tutorial shows its hints).
    [Fact]
    public void ATapsAttackEndsWithItsWave()
    {
        Player p = Close(Battle.Start());
        p.Roledata[0].data.role_BaoJi = p.Roledata[0].data.role_ShanBi = 0;
        foreach (Soldier m in Battle.Monsters) m.life = 60;  // two blows each
        Vector3 at = Battle.Hero.transform.position;
        for (int i = 0; i < 9; i++) Game.Obj("R_" + i).transform.position = at - new Vector3(5.5f, 0, 5.5f);
        Game.Do("call " + Battle.Hero.name + " OnAttck");
        Assert.True(Battle.Until(() => BattleManager.GetInstance().GetShuaXinKey() == 2, 3));
        Assert.Contains(Battle.Monsters, m => Dist(m, Battle.Hero.transform) < 5);
        Game.Do("wait 2");
        Assert.Equal(2, BattleManager.GetInstance().GetShuaXinKey());
        Assert.All(Battle.Monsters, m => Assert.Equal(m.MaxLife, m.life));
        Game.NoErrors();
    }

    // Each hero's skill classes by slot (the skill table's role_skillID_1..3) and their cooldowns.
    static readonly string[][] skills =
    {
        new[] { "Skill1_2", "Skill1_1", "Skill1_3" }, new[] { "Skill2_1", "Skill2_2", "Skill2_3" },
        new[] { "Skill3_1", "Skill3_2", "Skill3_3" }, new[] { "Skill4_1", "Skill4_2", "Skill4_3" },
        new[] { "Skill5_1", "Skill5_2", "Skill5_3" },
    };
    static readonly float[] cooldown = { 5, 8, 15 };

    static void Cast(string skill) =>
        Game.Do("call Gameui/Skill" + (1000 + skill[5] - '0') + "/" + skill + (skill == "Skill1_3" || skill == "Skill5_2" ? " OnHuanying" : " StartSkill"));

    // Frames until every monster stands in the hero's reach, each with a life no skill ends.
    static Player Close(Player p)
    {
        foreach (Soldier m in Battle.Monsters) m.life = m.MaxLife = 100000;
        Assert.True(Battle.Until(() => AllNear(4) && p.GameHitButton, 10));
        return p;
    }

    [Fact]
    public void EachHerosSkillsHurtCoolDownRefuseASecondCastAndGiveControlBack()
    {
        for (int h = 0; h < 5; h++)
        {
            Player p = Close(Battle.Start(hero: 1001 + h));
            string[] path = skills[h].Select(k => "Gameui/Skill" + (1001 + h) + "/" + k).ToArray();
            float[] cast = new float[3], ready = new float[3];
            // Frames until the condition holds, noting when each cooldown text goes.
            bool Run(Func<bool> done, float seconds) => Battle.Until(() =>
            {
                for (int k = 0; k < 3; k++)
                    if (cast[k] > 0 && ready[k] == 0 && !Game.Shown(path[k] + "/Time")) ready[k] = Time.time;
                return done();
            }, seconds);
            for (int k = 0; k < 3; k++)
            {
                string skill = skills[h][k];
                Assert.True(Run(() => AllNear(4), 5));
                cast[k] = Time.time;
                int[] before = Battle.Monsters.Select(m => m.life).ToArray();
                // Only the slot's own coefficient (the table's 1.5, 2, 3) counts: the others are 0.
                p.Roledata[h].data.role_SkillXishu_1 = k == 0 ? 1.5f : 0;
                p.Roledata[h].data.role_SkillXishu_2 = k == 1 ? 2 : 0;
                p.Roledata[h].data.role_SkillXishu_3 = k == 2 ? 3 : 0;
                Cast(skill);
                Assert.False(p.GameButtonCole || p.skillRole, skill);
                Assert.True(Game.Shown(path[k] + "/Time"));
                Assert.Equal(cooldown[k].ToString(), Game.Text(path[k] + "/Time"));

                Assert.True(Run(() => p.GameButtonCole && p.skillRole, 4), skill + " keeps control");
                Assert.Equal(1f, Time.timeScale);
                Assert.All(Battle.Monsters, m => Assert.True(m.life < before[Battle.Monsters.IndexOf(m)], skill + " missed " + m.name));
                float left = float.Parse(Game.Text(path[k] + "/Time")), spent = Time.time - cast[k];
                Assert.InRange(left, cooldown[k] - spent - 0.1f, cooldown[k] - spent + 0.35f);

                // A second cast during the cooldown does nothing, watched for a second.
                int[] now = Battle.Monsters.Select(m => m.life).ToArray();
                Cast(skill);
                Assert.True(p.GameButtonCole && p.skillRole, skill);
                Run(() => false, 1);
                Assert.Equal(now, Battle.Monsters.Select(m => m.life));
                Assert.True(float.Parse(Game.Text(path[k] + "/Time")) < left);
            }
            Assert.True(Run(() => ready.All(t => t > 0), 15));
            for (int k = 0; k < 3; k++)
            {
                Assert.InRange(ready[k] - cast[k], cooldown[k] - 0.3f, cooldown[k] + 0.3f);
                Assert.Equal("0.0", Game.Text(path[k] + "/Time"));
                Assert.Equal(0f, Game.Obj(path[k] + "/Mask").GetComponent<Image>().fillAmount);
            }
            Game.NoErrors();
        }
    }

    // A skill cast as soon as the one before gives control back keeps it for its own time (Skill2_1: 1.5 s).
    [Fact]
    public void ASkillCastRightAfterAnotherKeepsControlForItsOwnTime()
    {
        Player p = Close(Battle.Start(hero: 1002));
        Cast("Skill2_2");
        Assert.True(Battle.Until(() => p.skillRole, 3));
        Cast("Skill2_1");
        Game.Do("wait 1.2");
        Assert.False(p.skillRole || p.GameButtonCole);
        Assert.True(Battle.Until(() => p.skillRole, 0.5f));
        Game.NoErrors();
    }

    [Fact]
    public void ASkillThatKillsSeveralMonstersPromptsHowMany()
    {
        Player p = Close(Battle.Start());
        Transform gen = Game.Obj("GoldPosition/Gen").transform;
        Battle.Monsters[0].life = 1;
        Cast("Skill1_1");                                   // one kill, two left: no prompt
        Assert.True(Battle.Until(() => p.GameButtonCole, 3));
        Assert.Equal(2, Battle.Monsters.Count);
        Game.Do("wait 0.5");
        Assert.Equal(Vector3.zero, gen.localScale);

        foreach (Soldier m in Battle.Monsters) m.life = 1;  // the whole wave: the next comes before control
        Cast("Skill1_2");
        Assert.True(Battle.Until(() => p.GameButtonCole, 3));
        Assert.Equal(3, Battle.Monsters.Count);
        Game.Do("wait 0.5");
        Assert.Equal(Vector3.one, gen.localScale);
        Assert.Equal("Image/TiShi/2", Game.Obj("GoldPosition/Gen/Sprite").GetComponent<Image>().overrideSprite.name);
        Game.Do("wait 0.6");
        Assert.Equal(Vector3.zero, gen.localScale);

        Close(p);                                           // two of the three: "2"
        Battle.Monsters[0].life = Battle.Monsters[2].life = 1;
        Cast("Skill1_3");
        Assert.True(Battle.Until(() => p.GameButtonCole, 3));
        Assert.Single(Battle.Monsters);
        Game.Do("wait 0.5");
        Assert.Equal(Vector3.one, gen.localScale);
        Game.NoErrors();
    }

    [Fact]
    public void TheSkillPanelShowsTheSkillsAndBuysLevelsWithGold()
    {
        Player p = Battle.Start();
        Game.Do("call Event OnBeibao", "wait 0.6");
        Assert.Equal(Vector3.zero, Game.Obj("Event/Panel").transform.localPosition);
        Assert.False(Game.Shown("Event/Open1001"));
        string[] names = { "旋风斩", "冲刺斩", "超级必杀" }, cost = { "100", "150", "200" }, power = { "75.0", "100.0", "150.0" };
        for (int i = 0; i < 3; i++)
        {
            string row = "Event/Panel/JiNeng" + (i + 1) + "/";
            Assert.Equal((names[i], cost[i], ".1", power[i]), (Game.Text(row + "Name"), Game.Text(row + "Gold"), Game.Text(row + "Lv"), Game.Text(row + "WeiLi")));
            Assert.Equal("Image/Skill10" + (i + 1), Game.Obj(row + "Icon").GetComponent<Image>().overrideSprite.name);
        }

        // A level for level x base price: the cost doubles, the power grows by the table's step.
        Game.Do("call Event/Panel/JiNeng1/ShengJi SkillLv");
        Assert.Equal((2900, "2900"), (p.gold, Game.Text("Gameui/Gold")));
        Assert.Equal((".2", "200", "80.0"), (Game.Text("Event/Panel/JiNeng1/Lv"), Game.Text("Event/Panel/JiNeng1/Gold"), Game.Text("Event/Panel/JiNeng1/WeiLi")));
        Assert.Equal((2, 2900), (Game.Saved().roledata[0].SkillLV_1, Game.Saved().gold));
        Assert.True(Game.Shown("Event/Panel/JiNeng1/TeXiao"));

        // Not enough gold: nothing is bought; the button shows when the next level is out of reach.
        p.gold = 250;
        Game.Do("call Event/Panel/JiNeng3/ShengJi SkillLv");
        Assert.Equal((50, 2), (p.gold, p.Roledata[0].SkillLV_3));
        Assert.Equal("Image/shenjijian-2", Game.Obj("Event/Panel/JiNeng3/ShengJi").GetComponent<Image>().overrideSprite.name);
        Game.Do("call Event/Panel/JiNeng3/ShengJi SkillLv", "call Event/Panel/JiNeng2/ShengJi SkillLv");
        Assert.Equal((50, 2, 1), (p.gold, p.Roledata[0].SkillLV_3, p.Roledata[0].SkillLV_2));
        Assert.Equal(".1", Game.Text("Event/Panel/JiNeng2/Lv"));

        Game.Obj("Event").transform.position = new Vector3(640, 360, 0);   // a screen-space canvas sits at the screen's middle
        Game.Do("call Event CloseBeibao", "wait 0.6");
        Assert.Equal(-650f, Game.Obj("Event/Panel").transform.localPosition.y);
        Assert.True(Game.Shown("Event/Open1001") && Game.Shown("Event/Close"));
        Game.NoErrors();
    }

    // The tap's hit: (Power x 0.1 / (Armor x 0.5) x Power) +-10% on every living monster within 5;
    // the hero's crit chance doubles it, its dodge chance makes the hit miss.
    [Fact]
    public void HarmMonsterFollowsPowerAndArmorWithCritAndDodge()
    {
        Player p = Close(Battle.Start());
        UnityEngine.Random.InitState(3);
        Soldier[] m = Battle.Monsters.ToArray();
        m[1].Armor = 20;
        int[] Loss(float baoji, float shanbi)
        {
            p.Roledata[0].data.role_BaoJi = baoji;
            p.Roledata[0].data.role_ShanBi = shanbi;
            m[2].transform.position = Battle.Hero.transform.position + new Vector3(0, 0, 5.5f);
            int[] before = m.Select(x => x.life).ToArray();
            Game.Do("call " + Battle.Hero.name + " HarmMonster");
            return m.Select((x, i) => before[i] - x.life).ToArray();
        }
        for (int n = 0; n < 10; n++)
        {
            int[] loss = Loss(0, 0);                        // 50 against armor 10, 25 against 20
            Assert.InRange(loss[0], 45, 54);
            Assert.InRange(loss[1], 22, 26);
            Assert.Equal(0, loss[2]);
            loss = Loss(1.01f, 0);
            Assert.InRange(loss[0], 90, 108);
            Assert.InRange(loss[1], 44, 52);
            Assert.Equal(0, Loss(0, 1.01f).Sum());
        }
        // A miss spares only that monster: the blow goes on to the next one.
        Assert.Contains(Enumerable.Range(0, 10).Select(_ => Loss(0, 0.5f)), l => l[0] == 0 && l[1] > 0);
        Assert.Contains(Hits(m[0], "BaojiText"), d => d >= 90);
        Assert.Contains(m.SelectMany(x => x.GetComponent<HpSoldier>().hp_show.GetComponentsInChildren<Image>()),
            i => i.name == "Shanbi(Clone)");                // the miss shows over the monster missed
        m[0].life = 0;                                      // the dead are not hit
        Assert.Equal(0, Loss(0, 0)[0]);
        m[1].life = 1;                                      // a kill: the same blow still hits the next one
        m[2].transform.position = Battle.Hero.transform.position + Vector3.right;
        int life2 = m[2].life;
        Game.Do("call " + Battle.Hero.name + " HarmMonster");
        Assert.True(m[2].life < life2);
        Game.NoErrors();
    }

    // The monsters' hit on the hero: the same formula with the hero's armor; the stage's crit and
    // dodge chances; the low-HP warning at 20% of MaxLife.
    [Fact]
    public void HarmPlayerFollowsPowerAndArmorWithCritDodgeAndTheLowHpWarning()
    {
        Player p = Battle.Start();
        UnityEngine.Random.InitState(5);
        Soldier hero = Battle.Hero.GetComponent<Soldier>();
        hero.life = hero.MaxLife = 100000;
        p.monsterdate[0].MonsterBaoJi = p.monsterdate[0].MonsterShanBi = 0;
        foreach (Soldier m in Battle.Monsters) m.Power = 100;   // 100 x 0.1 / (20 x 0.5) x 100 = 100
        Close(p);
        Assert.True(Battle.Until(() => hero.life < 100000, 5));
        Assert.All(Hits(hero, "HeroHarmText"), d => Assert.InRange(d, 90, 109));
        Assert.Equal(100000 - hero.life, Hits(hero, "HeroHarmText").Sum());
        Assert.Empty(Hits(hero, "BaojiText"));

        p.monsterdate[0].MonsterBaoJi = 1.01f;
        int life = hero.life;
        Assert.True(Battle.Until(() => hero.life < life, 3));
        Assert.All(Hits(hero, "BaojiText"), d => Assert.InRange(d, 180, 218));
        Assert.Equal(life - hero.life, Hits(hero, "BaojiText").Sum());

        p.monsterdate[0].MonsterBaoJi = 0;
        p.monsterdate[0].MonsterShanBi = 1.01f;
        life = hero.life;
        Game.Do("wait 3");
        Assert.Equal(life, hero.life);

        p.monsterdate[0].MonsterShanBi = 0;
        hero.life = 20050;
        Assert.True(Battle.Until(() => hero.life < 20050, 3));
        Assert.True(Game.Shown("Gameui/xueliang"));
        hero.life = 20400;
        Assert.True(Battle.Until(() => hero.life < 20400, 3));
        Assert.False(Game.Shown("Gameui/xueliang"));
        Game.NoErrors();
    }

    // The AOI sees enemies within its radius (40) and the AI chases the nearest, whatever the list order.
    [Fact]
    public void TheHeroChasesTheNearestMonsterWithinItsSight()
    {
        Battle.Start();
        Soldier hero = Battle.Hero.GetComponent<Soldier>();
        Soldier[] m = Battle.Monsters.ToArray();
        Engine.Step();
        Vector3 at = hero.transform.position;
        void Place(params float[] x)
        {
            for (int i = 0; i < 3; i++)
            {
                m[i].GetComponent<NavMeshAgent>().speed = 0;
                m[i].transform.position = at + new Vector3(x[i], 0, i);
            }
        }
        Place(45, 50, 41);
        Game.Do("call " + hero.name + " StopAI");
        hero.Enemy = null;
        Game.Do("call " + hero.name + " RunAI", "wait 2.1");
        Assert.Null(hero.Enemy);
        Assert.Equal(at, hero.transform.position);

        Place(30, 10, 15);
        Assert.True(Battle.Until(() => hero.Enemy != null, 2.1f));
        Assert.Same(m[1], hero.Enemy);
        m[1].transform.position = at + new Vector3(0, 0, -10);  // it moves on: the chase follows it
        Game.Do("wait 3");
        Assert.True(Dist(hero, m[1]) < 6);
        // A monster whose attack stopped it at the hero chases it again once the hero is away.
        m[2].GetComponent<NavMeshAgent>().speed = 5;
        m[2].transform.position = hero.transform.position + Vector3.right;
        Game.Do("wait 2");
        hero.transform.position += new Vector3(0, 0, 15);
        Game.Do("wait 5");
        Assert.True(Dist(hero, m[2]) < 4);
        Game.NoErrors();
    }
}
