/*
 * Drives the game by typed commands and checks the pack store: each of the fourteen pack panels
 * closed unpaid, then paid for, commands a user must not reach, and the tutorial's free pack. Each
 * test boots through Game.Boot, acts through Game.Do, and compares Snapshot before and after, or
 * against the deserialized save. Grants is indexed by pack number from one, so index zero stays
 * empty. Restarts reuse the folder in Game.Dir, so they read what the earlier steps wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class ShopTests
{
    // What each pack grants when the store answers paid (LiBaoOk_N): changes of Snapshot's counts.
    static readonly string[] Grants =
    {
        "",
        "500006+1 500025+1",
        "suo1002+1",
        "suo1004+1",
        "suo1003+1",
        "suo1005+1",
        "500029+1 500030+1 500031+1 500032+1 500033+1 gold+50000 zuan+50",
        "500006+10 500016+10 500025+10",
        "500029+3 500030+3 500031+3 500032+3 500033+3",
        "500036+10 500037+10",
        "gold+500000",
        "zuan+100",
        "zuan+300",
        "zuan+600",
        "lv1001+10",                                         // the browsed hero
    };

    // Gold, diamonds, every item's count, each hero's lock and level: in play, or as saved.
    static Dictionary<string, int> Snapshot(Player p, GameData d = null)
    {
        // Keys match the names in Grants, so a grant such as gold+50000 adds straight to the entry
        // here.
        var s = new Dictionary<string, int>
        {
            ["gold"] = d == null ? p.gold : d.gold,
            ["zuan"] = d == null ? p.zuan : d.zuan,
        };
        // Keys are item IDs as text, taken from the player's item list even for a save; a save may
        // hold one ID in several of its 48 slots, so every matching slot is summed, e.g. slots of
        // 500006 holding 3 and 4 give 7.
        foreach (ItemDate item in p.itemDate)
            s[item.ID.ToString()] = d == null ? p.FingItemNum(item.ID) : Enumerable.Range(0, 48).Where(i => d.itemID[i] == item.ID).Sum(i => d.itemNum[i]);
        for (int i = 0; i < 5; i++)
        {
            RoleData r = d == null ? p.Roledata[i] : d.roledata[i];
            // Heroes 1001 to 1005 come from indexes 0 to 4; a lock flag becomes 1 or 0, so
            // suo1002+1 moves hero 1002 from 0 to 1.
            s["suo" + (1001 + i)] = r.Role_suo ? 1 : 0;
            s["lv" + (1001 + i)] = r.Role_lv;
        }
        return s;
    }

    /// <summary>
    /// Packs 1 and 6 open from the ShopItem entry and the rest from TanChuang, e.g. Open(3) gives
    /// "call TanChuang/LiBao3 OnOpenPanel".
    /// </summary>
    static string Open(int n) => (n == 1 || n == 6 ? "call ShopItem/LiBao" : "call TanChuang/LiBao") + n + " OnOpenPanel";

    [Fact]
    public void UnpaidAnswerGrantsNothing()
    {
        Player p = Game.Boot();
        var before = Snapshot(p);
        // The raw text is kept so that any write to the save fails the test, even one that leaves
        // the counts alone.
        string save = File.ReadAllText(Path.Combine(Game.Dir, "GameData.xml"));
        for (int n = 1; n <= 14; n++)
        {
            // The buy request goes out but no paid answer comes back, so the panel must stay open
            // and grant nothing.
            Game.Do(Open(n), "call SDK_Libao BuyLibao" + n);
            Assert.True(Game.Shown("LiBao/LiBao" + n), "pack " + n);
            Game.Do("call LiBao/LiBao" + n + "/Close OnClick");
            Assert.False(Game.Shown("LiBao/LiBao" + n));
        }
        Assert.Equal(before, Snapshot(p));
        Assert.Equal(save, File.ReadAllText(Path.Combine(Game.Dir, "GameData.xml")));
        Assert.False(Game.Shown("LiBao/Tishi"));
        // With nothing bought, the entry for packs 1 and 6 is still offered.
        Assert.True(Game.Shown("ShopItem"));
        // The panel's own close method must hide it as the Close button does.
        Game.Do("call TanChuang/LiBao3 OnOpenPanel", "call TanChuang/LiBao3 OnClosePanel");
        Assert.False(Game.Shown("LiBao/LiBao3"));
    }

    [Fact]
    public void PaidAnswerGrantsExactlyThePackAndHidesIt()
    {
        Player p = Game.Boot();
        for (int n = 1; n <= 14; n++)
        {
            // The wait lets the previous pack's notice go away before the next panel opens, which
            // the next assert checks.
            Game.Do("wait 1.6", Open(n));
            Assert.False(Game.Shown("LiBao/Tishi"));
            var expected = Snapshot(p);
            // Each word is key+amount; for pack 6, gold+50000 raises the expected gold by 50000
            // and each of the five items by 1.
            foreach (string g in Grants[n].Split(' '))
                expected[g.Split('+')[0]] += int.Parse(g.Split('+')[1]);
            // Only this answer, sent as the store sends it, may change the counts.
            Game.Paid(n);
            Assert.Equal(expected, Snapshot(p));
            Assert.False(Game.Shown("LiBao/LiBao" + n), "pack " + n);
            Assert.True(Game.Shown("LiBao/Tishi"));
            Assert.Equal("购买成功", Game.Text("LiBao/Tishi/Text"));
            // The trial and first-charge entry stays while one of the two is on offer, each button while its own is.
            Game.Do("wait 0.2");
            // Packs 1 and 6 are bought first and fifth-plus-one here: after pack 1 only its own
            // button hides, and from pack 6 on the whole entry hides, so the entry and pack 6's
            // button show only while n is below 6.
            Assert.Equal((n < 6, n < 6, false), (Game.Shown("ShopItem"), Game.Shown("ShopItem/LiBao6"), Game.Shown("ShopItem/LiBao1")));
        }
        GameData saved = Game.Saved();
        // What is saved must equal what is in play, so every grant reached the file.
        Assert.Equal(Snapshot(p), Snapshot(p, saved));
        Assert.False(saved.tiyan_key);
        Assert.False(saved.shouchong_key);
        // A restart on the same save must keep the entry hidden.
        Game.Boot(restart: true);
        Assert.False(Game.Shown("ShopItem"));
    }

    [Fact]
    public void TypedInputReachesNeitherTheStoreNorHiddenButtons()
    {
        Player p = Game.Boot();
        p.SetXinShou2();                                     // the hero panel browses
        Game.Do("call OpenWLW OnOpenPanel", "call WLW SetZhuo");   // hero 1005, locked
        Game.Do("call TanChuang/ChengJiu OnOpenPanel", "call AchievementSet StartUpdate", "call AchievementSet SetAchievement", "press AchievementSet/Tab/Fighting");
        var before = Snapshot(p);
        string saved = File.ReadAllText(Path.Combine(Game.Dir, "GameData.xml"));
        string kills = "AchievementSet/Fighting/Grid/AchievementItem(Clone)[1]";   // 0/10 kills, not done
        // Deploying a locked hero, claiming an entry that is not done, skipping the Loading scene.
        Assert.Equal("refused: WLW/JieSuoButton is a button: press WLW/JieSuoButton\n", Program.Execute("call WLW/JieSuoButton SetChuZhan"));
        Assert.Equal("refused: OnClick is a button's press: press " + kills + "/LingQu\n", Program.Execute("call " + kills + " OnClick"));
        Assert.Equal("refused: " + kills + "/LingQu is not shown\n", Program.Execute("press " + kills + "/LingQu"));
        Assert.Equal("refused: OutScene is a button: press OutScene\n", Program.Execute("call OutScene OutScenes"));
        // The paid answer is refused when typed, so only Game.Paid can grant a pack.
        Assert.Equal("refused: OnLibao12 is the store's answer, not a player's press\n", Program.Execute("call libaook OnLibao12 true"));
        Assert.Equal("refused: no scene's button reaches the Player object\n", Program.Execute("call Player AddZuan 999"));
        Assert.Equal("refused: WLW/ChuZhanButton is not shown\n", Program.Execute("call WLW/ChuZhanButton SetChuZhan"));
        Assert.Equal("refused: LiBao/LiBao_XinShou is not shown\n", Program.Execute("call LiBao/LiBao_XinShou OnLibao_Xinshou"));
        Assert.Equal("no public method Start on InitMain\n", Program.Execute("call InitMain Start"));
        Assert.Equal(before, Snapshot(p));
        // Hero 1001 stays deployed because deploying the locked 1005 was refused.
        Assert.Equal(1001, p.player_roleID);
        Assert.Equal(saved, File.ReadAllText(Path.Combine(Game.Dir, "GameData.xml")));
    }

    [Fact]
    public void TutorialLeadsToTheFreePack()
    {
        // The tutorial state is set on a first boot; the restart on the same folder must bring its
        // overlay up.
        Game.Boot().SetXinShou();
        Player p = Game.Boot(restart: true);
        Assert.True(Game.Shown("XinShou2"));
        Game.Do("call OpenWLW OnOpenPanelXinshou");
        Assert.True(Game.Shown("WLW/XinShou3"));
        Assert.False(Game.Shown("XinShou2"));
        Assert.False(Game.Shown("InitMain/JiaoSe/1001"));
        Game.Do("call WLW/XinShou3 OnL2");
        Assert.False(Game.Shown("WLW/XinShou3"));
        Assert.True(Game.Shown("LiBao/LiBao_XinShou"));

        Game.Do("call LiBao/LiBao_XinShou OnLibao_Xinshou");
        Assert.Equal(11, p.Roledata[0].Role_lv);
        Assert.Equal("11", Game.Text("WLW/RoleLv"));
        // The shown attack is the level-11 row's attack times the hero's own multiplier, cut to an
        // int.
        int atk = (int)(p.wlwdata.First(w => w.role_Lv == 11).role_Atk * p.Roledata[0].data.role_Gongji);
        Assert.Equal(atk.ToString(), Game.Text("WLW/Atk"));
        Assert.False(Game.Shown("LiBao/LiBao_XinShou"));
        Assert.Equal("领取成功", Game.Text("LiBao/Tishi/Text"));
        Assert.Equal(11, Game.Saved().roledata[0].Role_lv);

        // The tutorial is over: the panel browses and no overlay shows on the next start.
        Game.Do("call WLW SetYou");
        // Once the tutorial is over, SetYou browses on to hero 1002.
        Assert.Equal(1002, p.GengHuanID);
        p = Game.Boot(restart: true);
        Assert.False(Game.Shown("XinShou2"));
        Assert.Equal(11, p.Roledata[0].Role_lv);
    }
}
