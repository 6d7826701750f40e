/*
 * Plays whole battles through the Battle and Game helpers and checks how they end: rewards at the
 * last kill, the win and lose panels with their retry, next-stage and back buttons, the wrap from
 * stage 99 to a second round, pause and the level-up panel, the tutorial battle, and the effect
 * and sound components. Clear and Win weaken every monster on each tap so fights end quickly. Die
 * arms the monsters and leaves the hero one point of life. Wave waits for monsters after a retry
 * or stage change. Each test ends by calling Game.NoErrors.
 */
using System;
using System.Linq;
using AchievementNamespace;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BattleEndTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    // Taps until done, every monster harmless and going down with one blow; the level-up panel,
    // when it comes, closed unless asked to stay.
    static bool Clear(Func<bool> done, bool closeLvUp = true) => Battle.TapUntil(() =>
    {
        foreach (Soldier m in Battle.Monsters)
        {
            // Min caps life at 1, so any blow kills, without raising a monster already lower.
            m.life = Math.Min(m.life, 1);
            m.Armor = 10;
            // Power 0 keeps the hero alive however long the taps take.
            m.Power = 0;
        }
        // Left open, the level-up panel holds time at zero, as the pause test shows, so it is
        // closed unless the caller wants to inspect it.
        if (closeLvUp && Game.Shown("UI/ShengJi")) Game.Do("call UI/ShengJi/Button Button");
        return done();
    }, 120);

    static void Win() => Assert.True(Clear(() => Game.Shown("UI/Win")), "no win");

    static void Wave() => Assert.True(Battle.Until(() => Battle.Monsters.Count > 0, 4), "no wave");

    // The monsters strike again and the hero has one point of life left; its death shows UI/Lose.
    static void Die()
    {
        foreach (Soldier m in Battle.Monsters) m.Power = 20;
        // Power 20 against one point of life makes the next blow fatal; the wait for the panel is
        // up to 20.
        Battle.Hero.GetComponent<Soldier>().life = 1;
        Assert.True(Battle.Until(() => Game.Shown("UI/Lose"), 20), "no defeat");
    }

    [Fact]
    public void LastKillShowsTheWinPanelAndGrantsTheStageRewardsOnce()
    {
        Player p = Battle.Start(2);
        BattleManager bm = BattleManager.GetInstance();
        // Cleared until GetBossCount is 0 and one monster is left; that monster's object is kept
        // so its WinGame can be called a second time.
        Assert.True(Clear(() => bm.GetBossCount() == 0 && Battle.Monsters.Count == 1));
        GameObject boss = Battle.Monsters[0].gameObject;
        Assert.True(Clear(() => Battle.Monsters.Count == 0));

        // At the last kill: the stage's 120 gold (in this battle's gold), a diamond and item 500005; "stage 2 passed".
        int gold = p.gold;
        // Start gold is 3000, so the player's gold is 3000 plus all this battle earned, the
        // stage's 120 included.
        Assert.Equal(3000 + p.MoniGold, gold);
        Assert.Equal((1, 1), (p.zuan, p.FingItemNum(500005)));
        Assert.Equal((gold.ToString(), "1"), (Game.Text("Gameui/Gold"), Game.Text("Gameui/Zuan")));
        // The Checkpoint achievement with number 2 is found by search, not by id; isComplete 2
        // means reached.
        int pass2 = Array.FindIndex(p.achievementDate, a => a.achievementType == AchievementType.Checkpoint && a.number == 2);
        Assert.Equal(2, p.achievementSaveInfo[pass2].isComplete);
        boss.GetComponent<WinGame>().OnWinGame();            // a second call grants nothing
        Assert.Equal((gold, 1, 1), (p.gold, p.zuan, p.FingItemNum(500005)));

        // The win panel appears between 1.9 s and 2.1 s after the last kill, with this battle's
        // gold and 72 exp.
        Game.Do("wait 1.9");
        Assert.False(Game.Shown("UI/Win"));
        Game.Do("wait 0.2");
        Assert.Equal((p.MoniGold.ToString(), "72"), (Game.Text("UI/Win/Gold"), Game.Text("UI/Win/Exp")));
        Canvas c = Game.Obj("UI/Win").GetComponent<Canvas>(); // UIDepth: drawn above the battle
        Assert.Equal((true, 10), (c.overrideSorting, c.sortingOrder));
        Assert.False(Game.Shown("UI/Win/XingXing"));          // Delay: the stars half a second later
        Game.Do("wait 0.5");
        Assert.True(Game.Shown("UI/Win/XingXing"));
        Game.NoErrors();
    }

    [Fact]
    public void WinPanelRetriesGoesOnToTheNextStageOrBackToTheMenu()
    {
        Player p = Battle.Start(2);
        Win();
        int gold = p.gold;
        // Again keeps GuankaID at 2, time at normal speed and the earned gold saved, while stage 2
        // (guanka[1]) is not marked tongguan.
        Game.Do("call UI/Win/Again Again");                  // retry: the same stage, the gold kept
        Assert.Equal((2, 1f), (p.GuankaID, Time.timeScale));
        GameData s = Game.Saved();
        Assert.Equal((gold, 2, false), (s.gold, s.GuankaID, s.guanka[1].tongguan));
        Wave();
        // The retry starts MoniGold over at 0.
        Assert.Equal((0, "2"), (p.MoniGold, Game.Text("Gameui/GuankaNumber")));
        int lv = p.Roledata[0].Role_lv;                     // the hero's level up in the retry: one level
        // Exp is set one below GetWLWexp(lv + 1) so the retry's kills raise the level; exactly one
        // level is expected.
        p.Roledata[0].Role_exp = p.GetWLWexp(lv + 1) - 1;
        Assert.True(Clear(() => p.Roledata[0].Role_lv > lv));
        Assert.Equal(lv + 1, p.Roledata[0].Role_lv);

        Win();
        string hero = Battle.Hero.name;
        Game.Do("call UI/Win/Next BackGame");                // clouds, the hero leaves, stage 3
        Assert.True(Game.Shown("Gameui/Yun/Yun1"));
        Assert.False(Game.Shown(hero + "/Role") || Game.Shown(hero + "/UI") || Game.Shown(hero + "/YinYing"));
        s = Game.Saved();
        // The save is written at once: stage 2 tongguan, stage 3 suo, GuankaID 3 and the gold as
        // held.
        Assert.Equal((true, true, 3, p.gold), (s.guanka[1].tongguan, s.guanka[2].suo, s.GuankaID, s.gold));
        // One second in, the number reads 3 and Yun2 is shown; the entrance effect comes only
        // after 2.5 s in all.
        Game.Do("wait 1");
        Assert.Equal(("3", true, false), (Game.Text("Gameui/GuankaNumber"), Game.Shown("Gameui/Yun/Yun2"), Game.Shown(hero + "/ChuChang")));
        Game.Do("wait 1.5");
        Assert.True(Game.Shown(hero + "/ChuChang"));        // RoleScale: the entrance effect
        Wave();

        Win();
        // CloseGameWin returns to MainUI and saves stage 3 passed, stage 4 suo and GuankaID 4.
        Game.Do("call UI/Win/Back CloseGameWin");
        Assert.Equal("MainUI", Scene);
        s = Game.Saved();
        Assert.Equal((true, true, 4, p.gold), (s.guanka[2].tongguan, s.guanka[3].suo, s.GuankaID, s.gold));
        Game.NoErrors();
    }

    [Fact]
    public void AfterStage99TheSecondRoundStartsAtStage1WithHigherCoefficient()
    {
        Game.Boot();
        GameData d = Game.Saved();
        d.Xinshou = true;
        // Indices are 0-based: stages 1-98 become tongguan and 2-99 suo, leaving stage 99 current.
        for (int i = 0; i < 98; i++)
        {
            d.guanka[i].tongguan = true;
            d.guanka[i + 1].suo = true;
        }
        d.GuankaID = 99;
        Game.Save(d);
        // The restart boots from the edited save; Game.Out then reads UpGuankaID 99.
        Player p = Game.Boot(restart: true);
        Game.Out();
        Assert.Equal(99, p.UpGuankaID);
        Battle.Go();
        Win();
        Game.Do("call UI/Win/Back CloseGameWin");
        GameData s = Game.Saved();
        // Winning stage 99 starts a second round: GuankaID 1, coefficient 1.5, and only stage 1's
        // suo left among the stage flags.
        Assert.Equal(("MainUI", 1, 1.5f), (Scene, s.GuankaID, s.GuankaCoefficient));
        Assert.Equal(1, s.guanka.Count(g => g.suo || g.tongguan));
        Assert.True(s.guanka[0].suo);

        Game.Out();
        Assert.Equal(1, p.UpGuankaID);
        Battle.Go();
        Soldier m = Battle.Monsters[0];                      // stage 1's monster 1 x 1.5
        // 150, 150, 15 and 30 are stage 1's monster 1 at 100, 100, 10 and 20 times 1.5.
        Assert.Equal((150, 150, 15, 30), (m.life, m.MaxLife, m.Armor, m.Power));
        // Each step saves its own part: stage 99's clear, then the second round's stage 1.
        p.SetGuankaID(99);
        p.SetGuanKaType(99);
        Assert.True(Game.Saved().guanka[98].tongguan);
        p.SetGuankaID(100);
        Assert.Equal(1, Game.Saved().GuankaID);
        Game.NoErrors();
    }

    [Fact]
    public void HerosDeathShowsTheLosePanelStopsTheFightAndKeepsTheProgress()
    {
        Player p = Battle.Select();
        // Item 500004 is owned and chosen before Go so its buff slot exists in the battle.
        p.AddItem(500004, 1);
        Game.Do("call Item/500004 OnItem");
        Battle.Go();
        // A kill comes first, so there is gold to keep through the defeat.
        Assert.True(Clear(() => p.MoniGold > 0));
        Soldier hero = Battle.Hero.GetComponent<Soldier>();
        Die();
        int gold = p.gold;
        // The kill's gold is already in the total at death; the hero plays Detah and Music2
        // switches to Battle7.
        Assert.True(gold > 3000 && Battle.Hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Detah"));
        Assert.Equal("Music/Battle7", Clip("Music2"));
        // Time stops 0.3 s after the death.
        Game.Do("wait 0.3");
        Assert.Equal(0f, Time.timeScale);
        (int, float, int) before = (hero.life, Time.time, Battle.Monsters.Sum(m => m.life));
        // While time is stopped an attack, a skill and a buff change nothing: life, Time.time and
        // monster life hold, no cooldown shows and item 500004 is not spent.
        Game.Do("call " + Battle.Hero.name + " OnAttck", "call Gameui/Skill1001/Skill1_2 StartSkill", "call InitBuff OnBuff1", "wait 2");
        Assert.Equal(before, (hero.life, Time.time, Battle.Monsters.Sum(m => m.life)));
        Assert.Equal((false, 1), (Game.Shown("Gameui/Skill1001/Skill1_2/Time"), p.FingItemNum(500004)));

        Game.Do("call UI/Lose/Again Again");                 // retry: the gold of the kill is kept
        Assert.Equal((1f, 1, gold), (Time.timeScale, p.GuankaID, Game.Saved().gold));
        Wave();
        Assert.True(Clear(() => p.MoniGold > 0));
        Die();
        // The second death adds the second kill's gold on top.
        Assert.True(p.gold > gold);
        gold = p.gold;
        // CloseGame returns to MainUI at normal speed; menu and save show the gold, and stage 1
        // stays not passed.
        Game.Do("call UI/Lose/Back CloseGame");
        Assert.Equal(("MainUI", 1f, gold.ToString()), (Scene, Time.timeScale, Game.Text("InitMain/Gold")));
        Assert.Equal((gold, false), (Game.Saved().gold, Game.Saved().guanka[0].tongguan));
        Game.NoErrors();
    }

    [Fact]
    public void PauseAndTheLevelUpPanelHoldTheBattleUntilClosed()
    {
        Player p = Battle.Start();
        // While paused, 2 s of waiting leave Time.time and the monster's position unchanged.
        Game.Do("call Gameui/ZanTing OpenZanting");
        Assert.True(Game.Shown("UI/ZanTing"));
        Vector3 at = Battle.Monsters[0].transform.position;
        float t = Time.time;
        Game.Do("wait 2");
        Assert.Equal((0f, t, at), (Time.timeScale, Time.time, Battle.Monsters[0].transform.position));
        // JiXu resumes, so 1 s later Time.time has moved by about a second.
        Game.Do("call UI/ZanTing/JiXu OnJiXuGame", "wait 1");
        Assert.True(!Game.Shown("UI/ZanTing") && Time.time > t + 0.9f);

        // A kill that fills the exp bar: level 2, time stops until the panel's button.
        p.player_exp = 99;
        Assert.True(Clear(() => p.MoniExp > 0, closeLvUp: false));
        Assert.Equal((true, 2, "2", 0f), (Game.Shown("UI/ShengJi"), p.player_lv, Game.Text("Gameui/Lv"), Time.timeScale));
        t = Time.time;
        Game.Do("call UI/ShengJi/Button Button", "wait 1");
        Assert.True(!Game.Shown("UI/ShengJi") && Time.time > t + 0.9f);

        // FanHui goes back to MainUI at scale 1 and saves level, exp and gold.
        Game.Do("call Gameui/ZanTing OpenZanting", "call UI/ZanTing/FanHui OnBackGame");
        Assert.Equal(("MainUI", 1f), (Scene, Time.timeScale));
        GameData s = Game.Saved();
        Assert.Equal((2, p.player_exp, p.gold), (s.player_lv, s.player_exp, s.gold));
        Assert.Equal("2", Game.Text("InitMain/Lv"));
        Game.NoErrors();
    }

    // A skill button of hero 1001 pressed; whether its cooldown (the cast) started.
    static bool Cast(string skill, string method = "StartSkill")
    {
        // A cast is judged by the button's Time child being shown, so a refused press returns
        // false.
        Game.Do("call Gameui/Skill1001/" + skill + " " + method);
        return Game.Shown("Gameui/Skill1001/" + skill + "/Time");
    }

    static int[] SkillLvs(Player p) => new[] { p.Roledata[0].SkillLV_1, p.Roledata[0].SkillLV_2, p.Roledata[0].SkillLV_3 };

    [Fact]
    public void TutorialBattleLeadsStepByStepToTheBossAndEndsWithTheWin()
    {
        Player p = Game.Boot();
        // Seeding Random makes the tutorial's waves repeat from run to run.
        UnityEngine.Random.InitState(2);
        Game.Out();
        Game.Do("call GoGame OnGame");
        Assert.True(Battle.Until(() => Scene == "ChangJing1", 2));
        Game.Do("wait 0.02");
        Button go = Game.Obj("UI/KaiShi/Button").GetComponent<Button>();
        Assert.False(go.interactable);                       // XianZhi: for 0.3 s
        Game.Do("wait 0.3");
        Assert.True(go.interactable);
        Assert.Empty(Battle.Monsters);
        // OpenZanting does nothing in the tutorial.
        Game.Do("call Gameui/ZanTing OpenZanting");          // no pause in the tutorial
        Assert.False(Game.Shown("UI/ZanTing"));
        Game.Do("call UI/KaiShi OnXinShou");
        Assert.False(Game.Shown("UI/KaiShi"));
        Wave();

        // Step 1: the tap hint on the first monster once the hero reaches it; no skill yet.
        Assert.True(Battle.Until(() => Game.Shown("Monster1/Canvas/Button/xinshouyindao"), 10));
        // All three must be refused in step 1; || stops at the first true, which already fails the
        // assert.
        Assert.False(Cast("Skill1_2") || Cast("Skill1_1") || Cast("Skill1_3", "OnHuanying"));
        // Steps 2-4, one a wave: the hint over one skill, and only that skill casts.
        string[] skill = { "Skill1_2", "Skill1_1", "Skill1_3" };
        // Step n waits for Xinshou_key n and hint Tishi(n-1), checks that the skills not yet due
        // are refused, casts skill[n-2] (Skill1_3 through OnHuanying) and expects the hint gone.
        for (int step = 2; step <= 4; step++)
        {
            string hint = "Gameui/Skill1/Tishi" + (step - 1);
            Assert.True(Clear(() => p.Xinshou_key == step));
            Assert.True(Battle.Until(() => Game.Shown(hint), 10), "no hint " + step);
            if (step < 4) Assert.False(Cast("Skill1_3", "OnHuanying"));
            if (step == 2) Assert.False(Cast("Skill1_1"));
            Assert.True(Cast(skill[step - 2], step == 4 ? "OnHuanying" : "StartSkill"), "step " + step);
            Assert.False(Game.Shown(hint));
        }

        // After the fourth wave: step 5 instead of the boss, upgrades only in their order, then the boss.
        BattleManager bm = BattleManager.GetInstance();
        // After 3 s no monster is out, the boss count is 1 and BossTishi is hidden, because step 5
        // comes first.
        Assert.True(Clear(() => p.Xinshou_key == 5));
        Assert.True(Game.Shown("XinShou/XinShou5"));
        Game.Do("wait 3");
        Assert.Equal((0, 1, false), (Battle.Monsters.Count, bm.GetBossCount(), Game.Shown("UI/BossTishi")));
        // OnBeibao moves to key 6 and swaps XinShou5 for XinShou6.
        Game.Do("call Event OnBeibao", "wait 0.6");
        Assert.Equal((6, false, true), (p.Xinshou_key, Game.Shown("XinShou/XinShou5"), Game.Shown("XinShou/XinShou6")));
        // Rows 2 and 3 pressed first, then a close, are all refused: the levels stay 1 and the
        // panel stays open at the origin.
        Game.Do("call Event/Panel/JiNeng2/ShengJi SkillLv", "call Event/Panel/JiNeng3/ShengJi SkillLv", "call Event CloseBeibao", "wait 0.6");
        Assert.Equal(new[] { 1, 1, 1 }, SkillLvs(p));
        Assert.Equal(Vector3.zero, Game.Obj("Event/Panel").transform.localPosition);   // still open
        // Rows 1 to 3 pressed in order raise the key from 6 to 7, 8 and 9, moving the overlay on
        // one at a time.
        for (int row = 1; row <= 3; row++)
        {
            Game.Do("call Event/Panel/JiNeng" + row + "/ShengJi SkillLv");
            Assert.Equal((6 + row, false, true), (p.Xinshou_key, Game.Shown("XinShou/XinShou" + (5 + row)), Game.Shown("XinShou/XinShou" + (6 + row))));
        }
        Assert.Equal(new[] { 2, 2, 2 }, SkillLvs(p));
        // Closing now sets key 99 and shows BossTishi; 2 s later the single monster is the boss
        // with MaxLife 400.
        Game.Do("call Event CloseBeibao", "wait 0.6");
        Assert.Equal((99, false, true), (p.Xinshou_key, Game.Shown("XinShou/XinShou9"), Game.Shown("UI/BossTishi")));
        Game.Do("wait 2");
        Assert.Equal((1, 400), (Battle.Monsters.Count, Battle.Monsters[0].MaxLife));  // the boss

        Win();
        Game.Do("call UI/Win/Back CloseGameWin");
        // Back in the menu the tutorial is marked done with key 0, in the save too, and stage 1 is
        // passed.
        Assert.Equal((true, 0, true, true), (p.Xinshou, p.Xinshou_key, Game.Saved().Xinshou, Game.Saved().guanka[0].tongguan));
        Assert.True(Game.Shown("XinShou2"));                 // the menu's next tutorial overlay
        Game.NoErrors();
    }

    /// <summary>
    /// ?. gives null for a source without a clip.
    /// </summary>
    static string Clip(string path) => Game.Obj(path).GetComponent<AudioSource>().clip?.name;

    [Fact]
    public void FightShowsItsEffectsSoundsAndDeaths()
    {
        Player p = Battle.Start();
        string h = Battle.Hero.name;
        Assert.Equal("Music/Battle1", Clip("Music2"));      // Music2: the battle's music
        Assert.True(Battle.Until(() => Clip("Monster1/Music") == "Music/Monster1", 10)); // MusicMonster: a blow

        // MonsterScale hides and shows a monster's body.
        string[] body2 = { "Monster2/Role", "Monster2/WuQi", "Monster2/YinYing" };
        Game.Do("call Monster2 SetObjectScale False");
        // With Game.Shown as the predicate, DoesNotContain asserts that none of the three parts is
        // shown.
        Assert.DoesNotContain(body2, Game.Shown);
        Game.Do("call Monster2 SetObjectScale True");
        Assert.All(body2, b => Assert.True(Game.Shown(b)));

        // A tap: SetXianShi's attack effect, the camera shaking, the hero's voice and the hit sound.
        Vector3 cam = Game.Obj("MainCamera").transform.position;
        // Taps until Attck shows; then the hero's voice plays, Music2 switches to Battle4 and the
        // camera moves within 0.5 s.
        Assert.True(Battle.TapUntil(() => Game.Shown(h + "/Attck"), 10));
        Assert.Equal("Music/Role1_1", Clip("Music"));
        Assert.Equal("Music/Battle4", Clip("Music2"));
        Assert.True(Battle.Until(() => Game.Obj("MainCamera").transform.position != cam, 0.5f));

        // A death: MostDead leaves the death effect (AutoDestory_Effect: gone after 2 s), the coin
        // flies to the HUD's gold (GetGoldPosition) and rings there (MusicGold, muted with the music).
        p.StopMusic = true;
        Soldier m = Battle.Monsters[0];
        string name = m.name;
        // Once it is dead, WuQi, YinYing and Atk are hidden; the SiWang effect and the coin are
        // captured while they exist.
        Assert.True(Clear(() => m.life < 1));
        Assert.False(Game.Shown(name + "/WuQi") || Game.Shown(name + "/YinYing") || Game.Shown(name + "/Atk"));
        GameObject body = m.gameObject, fx = Game.Obj(name + "/SiWang");
        Transform coin = Game.Obj("JinBi(Clone)").transform;
        // 0.78 s after the death the coin is within 0.5 of GoldIcon; 0.1 s later it is destroyed,
        // which Unity's == null reports.
        Game.Do("wait 0.78");
        Assert.True(Vector3.Distance(coin.position, Game.Obj("Gameui/GoldIcon").transform.position) < 0.5f);
        Game.Do("wait 0.1");
        Assert.True(coin == null);
        AudioSource gold = Game.Obj("Music3").GetComponent<AudioSource>();
        Assert.Equal(("Music/Gold", true, 0f), (gold.clip.name, gold.isPlaying, gold.volume));
        Game.Do("wait 1.2");
        // At about 2.08 s the death effect is gone, but the body, due at 3 s, is not.
        Assert.True(fx == null && body != null);             // the monster itself goes after 3 s
        // Skill_Canera: the close-up camera over the skill, the head UI hidden; TestL: its particles start 0.2 s early.
        Assert.True(Cast("Skill1_1"));
        // During the skill the close-up shows and the head UI is hidden; the camera rises over 0.2
        // s, the particles have startDelay -0.2, and all is restored within 3 s.
        Assert.True(Game.Shown(h + "/SkillCamera") && !Game.Shown(h + "/UI"));
        float y = Game.Obj(h + "/SkillCamera").transform.position.y;
        Game.Do("wait 0.2");
        Assert.True(Game.Obj(h + "/SkillCamera").transform.position.y > y);
        Assert.Equal(-0.2f, Game.Obj(h + "/Skill1").GetComponent<ParticleSystem>().startDelay, 3);
        Assert.True(Battle.Until(() => !Game.Shown(h + "/SkillCamera") && Game.Shown(h + "/UI"), 3));

        Game.NoErrors();
    }

    [Fact]
    public void SkillAndPanelEffectsAndTheStageNumber()
    {
        Player p = Battle.Start(10, 1004);
        string h = Battle.Hero.name;
        // LetterSpacing: the stage number's second letter moves right by spacing x font size / 100.
        Assert.Equal("10", Game.Text("Gameui/GuankaNumber"));
        LetterSpacing ls = Game.Obj("Gameui/GuankaNumber").GetComponent<LetterSpacing>();
        ls.spacing = 50;
        // Twelve vertices make two glyphs of six each, at x 0 and 10, since i / 6 is integer
        // division.
        var verts = Enumerable.Range(0, 12).Select(i => new UIVertex { position = new Vector3(i / 6 * 10, 0, 0) }).ToList();
        var mesh = new Mesh();
        using (var vh = new VertexHelper()) { vh.AddUIVertexTriangleStream(verts); vh.FillMesh(mesh); }
        ls.ModifyMesh(mesh);
        new VertexHelper(mesh).GetUIVertexStream(verts);
        // The second glyph moves from 10 to 17, by 50 × 14 / 100 = 7, which puts the font size at
        // 14; the first stays at 0.
        Assert.Equal(new float[] { 0, 0, 0, 0, 0, 0, 17, 17, 17, 17, 17, 17 }, verts.Select(v => v.position.x).ToArray());

        // Skill_Canera and SkillPosition: Skill4_3's close-up, its effect thrown to Zhong2, then on.
        Vector3 zhong2 = Game.Obj(h + "/Zhong2").transform.position;
        Game.Do("call Gameui/Skill1004/Skill4_3 StartSkill");
        Assert.True(Game.Shown(h + "/SkillCamera") && Game.Shown(h + "/Skill4_3_2") && !Game.Shown(h + "/UI"));
        Assert.True(Battle.Until(() => !Game.Shown(h + "/SkillCamera"), 3));
        // Skill3 ends within 0.2 of where Zhong2 stood before the cast.
        Assert.True(Vector3.Distance(zhong2, Game.Obj(h + "/Skill3").transform.position) < 0.2f);
        Assert.True(Game.Shown(h + "/UI") && Game.Shown(h + "/Skill4_3_1") && !Game.Shown(h + "/Skill4_3_2"));

        // TeXiao: the upgrade's effect plays, pauses and stops its particles.
        Game.Do("call Event OnBeibao", "wait 0.6", "call Event/Panel/JiNeng1/ShengJi SkillLv");
        ParticleSystem ps = Game.Obj("Event/Panel/JiNeng1/TeXiao").GetComponent<ParticleSystem>();
        // Only PlayTX leaves the particles playing and only PauseTX leaves them paused.
        foreach (string m in new[] { "PlayTX", "PauseTX", "StopTX" })
        {
            Game.Do("call Event/Panel/JiNeng1/TeXiao " + m);
            Assert.Equal((m == "PlayTX", m == "PauseTX"), (ps.isPlaying, ps.isPaused));
        }
        Game.NoErrors();
    }
}
