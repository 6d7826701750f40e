/*
 * Drives the achievement panel and counters through Game, Player and AchievementStatic, checking
 * both the live player and the save that Game.Saved returns. The panel test builds progress from
 * gold and kills, opens the panel, checks tabs, bars and order, then claims rewards. The counting
 * test feeds AchievementStatic.Set per type and watches the pop. The login test restarts over
 * shifted save dates. Ids here run from 1 while achievementDate and achievementSaveInfo are
 * indexed from 0, so id 115 is index 114. isComplete reads 1 in progress, 2 once reached and 3
 * once claimed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using AchievementNamespace;
using Xunit;

public class AchievementTests
{
    /// <summary>
    /// Each name is both a child under AchievementSet and the ToString of a leafType, which the
    /// per-tab count compares against.
    /// </summary>
    static readonly string[] Tabs = { "Other", "Fighting", "GrowUp", "PassThrough" };

    // The save slot of achievement id (ids run from 1).
    static AchievementSaveInfo Info(Player p, int id) => p.achievementSaveInfo[id - 1];

    // The list entry of achievement id on its tab.
    static Transform Item(Player p, string tab, int id)
    {
        // Returns the first entry in grid order whose shown Name text equals the achievement's
        // des.
        foreach (Transform t in Game.Obj("AchievementSet/" + tab + "/Grid").transform)
            if (t.Find("Name").GetComponent<Text>().text == p.achievementDate[id - 1].des) return t;
        throw new Exception("no achievement " + id + " on " + tab);
    }

    static string Progress(Player p, string tab, int id) => Item(p, tab, id).Find("ProgressBarText").GetComponent<Text>().text;

    [Fact]
    public void PanelListsTheAchievementsAndClaimsTheirRewards()
    {
        Player p = Game.Boot();
        p.SetXinShou();
        p.AddGold(10000);
        p.ChengjiuGold(10000);                              // gold achievements 113-115 (1000, 5000, 10000)
        // Kills count one per call whatever amount is passed, so ten calls give id 1 its 10 and id
        // 2 ten of its 30.
        for (int k = 0; k < 10; k++) AchievementStatic.instance.Set(AchievementType.KillMonsterNum, 1);   // 1: 10 kills
        AchievementStatic.instance.Set(AchievementType.SingleBattleItemUseNum, 1);                          // 36: an item
        Game.Do("call TanChuang/ChengJiu OnOpenPanel", "call AchievementSet StartUpdate", "call AchievementSet SetAchievement");

        Assert.True(Game.Shown("AchievementSet/Other"));
        Assert.False(Game.Shown("AchievementSet/Fighting"));
        int all = 0;
        foreach (string tab in Tabs)
        {
            Transform grid = Game.Obj("AchievementSet/" + tab + "/Grid").transform;
            // Each grid holds exactly the achievements whose leafType names that tab, and the four
            // grids add up to 144.
            Assert.Equal(p.achievementDate.Count(a => a.leafType.ToString() == tab), grid.childCount);
            all += grid.childCount;
        }
        Assert.Equal(144, all);
        // GetName returns the raw table row after a leading newline: id 1, its tab, its text, its
        // type and its target of 10, then two more fields.
        Assert.Equal("\n1,Fighting," + p.achievementDate[0].des + ",KillMonsterNum,10,500002,100",
            Game.Obj("Player").GetComponent<LoadAchievementDate>().GetName(1));   // the table's row as read
        // A tab shows its page alone.
        foreach (string tab in Tabs)
        {
            Game.Do("press AchievementSet/Tab/" + tab);
            foreach (string t in Tabs) Assert.Equal(t == tab, Game.Shown("AchievementSet/" + t));
        }
        // Back on Other; progress texts are read from the hidden tabs too.
        Game.Do("press AchievementSet/Tab/Other");
        Assert.Equal("10/30", Progress(p, "Fighting", 2));
        Assert.Equal("0/1", Progress(p, "GrowUp", 44));
        Assert.Equal("0/5", Progress(p, "Other", 125));
        // Id 116 counts the 10000 gold passed to ChengjiuGold, 10100 once 100 more is claimed, and
        // reads 50.0, so its bar runs to 20000.
        Assert.Equal("50.0/100%", Progress(p, "Other", 116));
        // Completed ones come first, with their claim button.
        Transform first = Game.Obj("AchievementSet/Other/Grid").transform.GetChild(0);
        // Index 114 is id 115, the 10000-gold achievement, sorted to the top as completed.
        Assert.Equal(p.achievementDate[114].des, first.Find("Name").GetComponent<Text>().text);
        Assert.Equal("100.0/100%", first.Find("ProgressBarText").GetComponent<Text>().text);
        Assert.True(first.Find("LingQu").gameObject.activeSelf);
        Assert.False(first.Find("WeiWanCheng").gameObject.activeSelf);
        Assert.True(Item(p, "Other", 116).Find("WeiWanCheng").gameObject.activeSelf);

        // Diamonds.
        Game.Do("press AchievementSet/Other/Grid/AchievementItem(Clone)[1]/LingQu");
        // Entries are addressed from 1, so [childCount] is the last; the claimed entry sits there
        // with LingQu hidden, and a press on it is refused.
        string claimed = "AchievementSet/Other/Grid/AchievementItem(Clone)[" + first.parent.childCount + "]/LingQu";   // moved last
        Assert.Equal("refused: " + claimed + " is not shown\n", Program.Execute("press " + claimed));
        Assert.Equal(10, p.zuan);
        Assert.Equal("10", Game.Text("AchievementSet/Zuan"));
        Assert.Equal("获得10个钻石", Game.Text("AchievementSet/Tishi/Text"));
        Assert.True(first.Find("YiLingQu").gameObject.activeSelf);
        Assert.Same(first, first.parent.GetChild(first.parent.childCount - 1));
        Assert.Equal(3, Info(p, 115).isComplete);
        Assert.Equal(3, Game.Saved().achievementSaveInfo[114].isComplete);
        Assert.Equal(10, Game.Saved().zuan);
        // An item, then gold (which counts toward the gold achievements too).
        Game.Do("press AchievementSet/Tab/Fighting", "press AchievementSet/Fighting/Grid/AchievementItem(Clone)[1]/LingQu");
        Assert.Equal(1, p.FingItemNum(500005));
        Game.Do("press AchievementSet/Fighting/Grid/AchievementItem(Clone)[1]/LingQu");
        // 13100 is a fresh boot's 3000 (the base BattleEndTests also uses), plus the 10000 added,
        // plus the 100 claimed; the claim also moves id 116 from 10000 to 10100.
        Assert.Equal(13100, p.gold);
        Assert.Equal(13100, Game.Saved().gold);
        Assert.Equal(10100, Info(p, 116).completeNum);
        Assert.Equal("获得100个金币", Game.Text("AchievementSet/Tishi/Text"));

        // Closing reloads the menu, which shows the new values.
        Game.Do("call AchievementSet OnClick");
        // 13100 is shown as 1.31万.
        Assert.Equal("1.31万", Game.Text("InitMain/Gold"));
        Assert.Equal("10", Game.Text("InitMain/Zuan"));
    }

    [Fact]
    public void SetCountsByThePlayersRulesAndPops()
    {
        Player p = Game.Boot();
        AchievementStatic a = AchievementStatic.instance;
        Assert.False(a.isScale);                             // the first start's login-day pop is over
        // Kills count one a call.
        for (int k = 0; k < 9; k++) a.Set(AchievementType.KillMonsterNum, 5);
        Assert.Equal(9, Info(p, 1).completeNum);
        Assert.Equal(1, Info(p, 1).isComplete);
        Assert.False(a.isScale);
        // The tenth call completes id 1, sets isScale and is saved at once; id 2 stays at 1.
        a.Set(AchievementType.KillMonsterNum, 1);
        Assert.Equal(2, Info(p, 1).isComplete);
        Assert.Equal(1, Info(p, 2).isComplete);
        Assert.True(a.isScale);
        Assert.Equal(10, Game.Saved().achievementSaveInfo[0].completeNum);

        // The pop grows to full size again, shows its content and clears isScale.
        Game.Do("wait 0.1");
        // At 0.1 s the pop is still below full scale with Go hidden; by 0.5 s it is at scale one,
        // Go is shown and isScale is false again.
        Assert.False(Game.Shown("ChangeScale/Go"));
        Assert.True(Game.Obj("ChangeScale").transform.localScale.x < 1);
        Game.Do("wait 0.4");
        Assert.Equal(Vector3.one, Game.Obj("ChangeScale").transform.localScale);
        Assert.True(Game.Shown("ChangeScale/Go"));
        Assert.False(a.isScale);

        // Levels keep the highest reached.
        a.Set(AchievementType.PlayerLevel, 6);
        a.Set(AchievementType.PlayerLevel, 3);
        // The later, lower level leaves 6 in place; 6 completes id 68 but not id 69.
        Assert.Equal(6, Info(p, 68).completeNum);
        Assert.Equal(2, Info(p, 68).isComplete);
        Assert.Equal(1, Info(p, 69).isComplete);
        // A hero counts when it is the one unlocked (here by buying its pack).
        Game.Paid(4);                                        // hero 1003
        // Only the unlocked hero's achievement, id 45, completes; 44 and 46 stay at 1, and the
        // save already holds the 2.
        Assert.Equal(2, Info(p, 45).isComplete);
        Assert.Equal(1, Info(p, 44).isComplete);
        Assert.Equal(1, Info(p, 46).isComplete);
        Assert.Equal(2, Game.Saved().achievementSaveInfo[44].isComplete);
        // Gold adds up.
        a.Set(AchievementType.GetGoldNum, 600);
        Assert.Equal(1, Info(p, 113).isComplete);
        a.Set(AchievementType.GetGoldNum, 600);
        // 600 + 600 = 1200 completes id 113 (1000) but leaves id 114 (5000) in progress.
        Assert.Equal(1200, Info(p, 113).completeNum);
        Assert.Equal(2, Info(p, 113).isComplete);
        Assert.Equal(1, Info(p, 114).isComplete);
    }

    [Fact]
    public void LoginDaysAndOnlineMinutesCount()
    {
        Player p = Game.Boot();
        p.SetXinShou();                                      // the tutorial no longer clears achievements
        // The boot stores today as the last day played, and the restarts below compare against it.
        Assert.Equal(DateTime.Now.Day, Game.Saved().oldTime_day);

        // Online minutes.
        Game.Do("wait 60.1");
        // 60.1 s give one online minute; 240 s more give five, completing id 125.
        Assert.Equal(1, Info(p, 125).completeNum);
        Game.Do("wait 240");
        Assert.Equal(5, Info(p, 125).completeNum);
        Assert.Equal(2, Info(p, 125).isComplete);
        Assert.Equal(5, Game.Saved().achievementSaveInfo[124].completeNum);

        // The same day again: nothing new. The next day: a login day, and online time starts over.
        p = Game.Boot(restart: true);
        // Id 135 stays 0, id 125 keeps its 5 and no pop shows.
        Assert.Equal(0, Info(p, 135).completeNum);
        Assert.Equal(5, Info(p, 125).completeNum);
        Assert.False(Game.Shown("ChangeScale/Go"));
        // With the save dated yesterday, the restart counts login day 1, completing id 135, and
        // resets online minutes to 0.
        LastPlayed(-1);
        p = Game.Boot(restart: true);
        Assert.Equal(1, Info(p, 135).completeNum);
        Assert.Equal(2, Info(p, 135).isComplete);
        Assert.Equal(0, Info(p, 125).completeNum);
        Assert.True(Game.Shown("ChangeScale/Go"));          // popped
        LastPlayed(-1);
        p = Game.Boot(restart: true);
        // A second day in a row brings id 136 to 2, its target.
        Assert.Equal(2, Info(p, 136).completeNum);
        Assert.Equal(2, Info(p, 136).isComplete);
        // A day missed: the count starts over.
        LastPlayed(-2);
        // With the last play two days back, id 136 falls to 1 and back to isComplete 1, and the
        // save's day is today again.
        p = Game.Boot(restart: true);
        Assert.Equal(1, Info(p, 136).completeNum);
        Assert.Equal(1, Info(p, 136).isComplete);
        Assert.Equal(DateTime.Now.Day, Game.Saved().oldTime_day);
    }

    // Makes the save look last played some days from today.
    static void LastPlayed(int days)
    {
        GameData d = Game.Saved();
        // AddDays carries over months and years, so all three fields are written from the shifted
        // date before saving.
        DateTime t = DateTime.Now.AddDays(days);
        d.oldTime_day = t.Day;
        d.oldTime_month = t.Month;
        d.oldTime_year = t.Year;
        Game.Save(d);
    }
}
