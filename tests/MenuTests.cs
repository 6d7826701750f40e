/*
 * Menu tests drive a booted game with Game.Do commands and check it through Game.Shown, Game.Text,
 * Game.Obj and Game.Saved. Persistence is tested by changing the Player and then calling
 * Game.Boot(restart: true): the Player it returns must get those values from the save. The helpers
 * Idle, Until and State are shared by the facts. Until waits in 0.02 s steps and fails the test on
 * timeout, unlike Battle.Until, which returns false.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void NewGameIsSavedAndReadBackAfterARestart()
    {
        Player p = Game.Boot();
        Assert.Equal(3000, p.gold);
        Assert.Equal(1, p.player_lv);
        Assert.Equal(1001, p.player_roleID);
        // A new game starts with the first stage's suo flag true and the second's false; winning
        // stage 1 turns the second's true, as checked after the restart.
        Assert.True(p.guanka[0].suo);
        Assert.False(p.guanka[1].suo);
        GameData saved = Game.Saved();
        Assert.Equal(3000, saved.gold);
        Assert.Equal(1001, saved.player_roleID);
        Assert.Equal(1005, saved.roleinfo[4].role_id);       // every hero's table row is in the save

        // The tutorial's end, a stage won and gold are saved; a restart reads them back.
        p.SetXinShou();
        p.SetGuanKaType(1);
        // 3000 starting gold plus 10000 gives the 13000 expected after the restart.
        p.AddGold2(10000);
        p = Game.Boot(restart: true);
        Assert.True(p.Xinshou);
        Assert.True(p.guanka[0].tongguan);
        Assert.True(p.guanka[1].suo);
        Assert.Equal(13000, p.gold);
        // Hero 1005's table price is read back from the save; the hero panel shows the same 80000
        // on its unlock button.
        Assert.Equal(80000, p.Roledata[4].data.role_gold);
        Assert.Equal(13000, Game.Saved().gold);
    }

    [Fact]
    public void MainMenuShowsThePlayerTheDeployedHeroAndTheOverlays()
    {
        Player p = Game.Boot();
        Assert.Equal("1", Game.Text("InitMain/Lv"));
        Assert.Equal("3000", Game.Text("InitMain/Gold"));
        Assert.Equal("0", Game.Text("InitMain/Zuan"));
        Assert.Equal("0.0%", Game.Text("InitMain/ExpText"));
        Assert.True(Game.Shown("XinShou1"));
        Assert.False(Game.Shown("XinShou2"));

        p.gold = 10000;
        p.zuan = 7;
        p.player_exp = 25;                                   // of 100 at level 1
        // InitUI redraws the menu from the changed fields: 25 exp of 100 gives a fill of 0.25 and
        // the text 25.0%.
        Game.Do("call InitMain InitUI");
        Assert.Equal("10000", Game.Text("InitMain/Gold"));
        Assert.Equal("7", Game.Text("InitMain/Zuan"));
        Assert.Equal(0.25f, Game.Obj("InitMain/Exp").GetComponent<Image>().fillAmount);
        Assert.Equal("25.0%", Game.Text("InitMain/ExpText"));

        // After the first battle the second overlay leads to the hero panel; the deployed hero shows.
        p.SetXinShou();
        p.SetRoleID(1003);
        p = Game.Boot(restart: true);
        Assert.False(Game.Shown("XinShou1"));
        Assert.True(Game.Shown("XinShou2"));
        for (int id = 1001; id <= 1005; id++)
        {
            Assert.Equal(id == 1003, Game.Shown("InitMain/JiaoSe/" + id));
            Assert.Equal(id == 1003, Game.Shown("InitMain/Zhu/" + id));
        }

        // The idle loop: an idle animation plays, stops, and starts again 4 to 7 s later.
        Func<bool> idle = () => Idle("InitMain/JiaoSe/1003") && Idle("InitMain/Zhu/1003");
        Assert.True(idle());
        // This first waits for the idle animation to stop. Only then does the timed wait below
        // measure the pause before it starts again.
        Until(() => !Idle("InitMain/JiaoSe/1003") && !Idle("InitMain/Zhu/1003"), 3.1f);
        float t = Until(idle, 7.1f);
        // The bound is 3.9 rather than 4, which leaves room for the frame stepping.
        Assert.True(t >= 3.9f, "idle again after " + t);

        p.SetXinShou2();
        Game.Boot(restart: true);
        Assert.False(Game.Shown("XinShou1"));
        Assert.False(Game.Shown("XinShou2"));
    }

    static bool Idle(string path)
    {
        Animator a = Game.Obj(path).GetComponent<Animator>();
        // Either of the two idle bools being true counts as idle.
        return a.GetBool("Daiji1") || a.GetBool("Daiji2");
    }

    // Runs frames until cond holds; the seconds it took.
    public static float Until(Func<bool> cond, float max)
    {
        float t = 0;
        // The condition is checked before each step, so a condition that already holds returns 0
        // without waiting.
        for (; !cond(); t += Engine.FrameTime)
        {
            // A timeout fails the test at once instead of returning, so callers can ignore the
            // result when only the wait matters.
            Assert.True(t < max, "not within " + max + " s");
            Game.Do("wait 0.02");
        }
        return t;
    }

    [Fact]
    public void HeroPanelBrowsesShowsTheStatesDeploysAndOpensPacks()
    {
        Player p = Game.Boot();
        Game.Do("call OpenWLW OnOpenPanel");
        Assert.True(Game.Shown("WLW"));
        Assert.False(Game.Shown("InitMain/JiaoSe/1001"));
        Assert.False(Game.Shown("InitMain/Zhu/1001"));
        Assert.Equal("猪猪侠", Game.Text("WLW/RoleName"));
        Assert.Equal("猪猪侠等级:", Game.Text("WLW/RoleLvName"));
        Assert.Equal("50", Game.Text("WLW/Atk"));
        Assert.Equal("1", Game.Text("WLW/RoleLv"));
        // Hero 1001 is deployed at the start, so the Deployed part, exp and pack upgrade show, and
        // neither button does.
        State("YiChuZhan", "JingYan", "LiBaoShengJi");       // deployed
        Assert.True(Game.Shown("WLW/Role/1001"));
        Game.Do("call WLW/LiBaoShengJi OnLv");
        Assert.True(Game.Shown("LiBao/LiBao14"));

        // Browsing waits for the second tutorial.
        Game.Do("call WLW SetYou");
        // Before SetXinShou2, SetYou leaves the browsed hero unchanged.
        Assert.Equal(1001, p.GengHuanID);
        p.SetXinShou2();
        Game.Do("call WLW SetZhuo");
        // SetZhuo steps backwards and wraps from 1001 to 1005. The two SetYou calls below wrap
        // forwards: 1005 to 1001 to 1002.
        Assert.Equal(1005, p.GengHuanID);
        Assert.Equal("小呆呆", Game.Text("WLW/RoleName"));
        State("JieSuoButton");                               // locked, with its price
        Assert.Equal("80000", Game.Text("WLW/JieSuoButton/Gold"));
        Assert.True(Game.Shown("WLW/Role/1005"));
        Assert.False(Game.Shown("WLW/Role/1001"));
        Game.Do("call WLW SetYou", "call WLW SetYou");
        Assert.Equal(1002, p.GengHuanID);
        Assert.Equal("20000", Game.Text("WLW/JieSuoButton/Gold"));

        // Unlock opens the browsed hero's pack.
        Game.Do("press WLW/JieSuoButton");
        Assert.True(Game.Shown("LiBao/LiBao2"));
        // SetYou moves from 1002 to 1003, and that hero's unlock opens a different pack.
        Game.Do("call WLW SetYou", "press WLW/JieSuoButton");
        Assert.True(Game.Shown("LiBao/LiBao4"));

        // Once bought (the store's paid answer), 1002 is deployed and 1001 stays unlocked.
        Game.Do("call WLW SetZhuo");
        // SetZhuo first brings the browsed hero back to 1002, so the paid answer unlocks 1002.
        Game.Paid(2);
        State("ChuZhanButton", "JingYan", "LiBaoShengJi");
        Game.Do("press WLW/ChuZhanButton");
        Assert.Equal(1002, p.player_roleID);
        Assert.Equal(1002, Game.Saved().player_roleID);
        State("YiChuZhan", "JingYan", "LiBaoShengJi");
        Game.Do("call WLW SetZhuo");
        // Browsing back to 1001 shows its deploy button: it stays unlocked but is no longer
        // deployed.
        State("ChuZhanButton", "JingYan", "LiBaoShengJi");

        Game.Do("call OpenWLW OnClosePanel");
        Assert.False(Game.Shown("WLW"));
        // After the panel closes, the main menu shows only the newly deployed hero.
        for (int id = 1001; id <= 1005; id++)
            Assert.Equal(id == 1002, Game.Shown("InitMain/JiaoSe/" + id));
    }

    // Exactly these of the hero panel's state parts show.
    static void State(params string[] shown)
    {
        // Each of the five parts must show exactly when it is listed, so an extra part that shows
        // fails as well as a missing one.
        foreach (string part in new[] { "YiChuZhan", "ChuZhanButton", "JieSuoButton", "JingYan", "LiBaoShengJi" })
            Assert.True(Array.IndexOf(shown, part) >= 0 == Game.Shown("WLW/" + part), part);
    }

    [Fact]
    public void SettingsReachTheMusicAndListenerAndQuit()
    {
        Player p = Game.Boot();
        Assert.True(p._Music.isPlaying);                     // the menu's music from the start
        Game.Do("press SheZhiButton");
        Assert.True(Game.Shown("SheZhi"));
        Game.Do("call SheZhi/Slider set_value 0.4", "call SheZhi MusicSize");
        Assert.Equal(0.4f, p._Music.volume);
        Game.Do("call SheZhi/Toggle set_isOn true", "call SheZhi CloseMusic");
        // With the toggle on, CloseMusic stops the music and also disables the listener; turning
        // it off restores both.
        Assert.True(p.StopMusic);
        Assert.False(p._Music.isPlaying);
        Assert.False(p._Listener.enabled);
        Game.Do("call SheZhi/Toggle set_isOn false", "call SheZhi CloseMusic");
        Assert.True(p._Music.isPlaying);
        Assert.True(p._Listener.enabled);
        Game.Do("call SheZhi Close");
        Assert.False(Game.Shown("SheZhi"));

        // The next scene takes the volume; muted, its music is silent and the panel shows it muted.
        Game.Out();
        Game.Out();
        // After two Game.Out calls, all three sources must carry the 0.4 volume set in the menu.
        foreach (string m in new[] { "Music", "Music2", "Music3" })
            Assert.Equal(0.4f, Game.Obj(m).GetComponent<AudioSource>().volume);
        // Muting here must carry on through the next two Game.Out calls: all three sources at 0,
        // and the toggle still on when the panel reopens.
        Game.Do("press SheZhiButton", "call SheZhi/Toggle set_isOn true", "call SheZhi CloseMusic");
        Game.Out();
        Game.Out();
        Game.Do("press SheZhiButton");
        foreach (string m in new[] { "Music", "Music2", "Music3" })
            Assert.Equal(0f, Game.Obj(m).GetComponent<AudioSource>().volume);
        Assert.True(Game.Obj("SheZhi").GetComponent<SheZhi>().toggle.isOn);

        Game.Do("press GuanyuButton");
        Assert.True(Game.Shown("Guanyu"));
        Game.Do("call Guanyu CloseGuanYu");
        Assert.False(Game.Shown("Guanyu"));

        // The quit request is checked before BackGame so the assert after it proves BackGame set
        // it.
        Assert.False(Engine.QuitRequested);
        Game.Do("call SheZhi BackGame");
        Assert.True(Engine.QuitRequested);
    }
}
