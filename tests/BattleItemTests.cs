using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleItemTests
{
    static Soldier HeroS => Battle.Hero.GetComponent<Soldier>();
    static Soldier M1 => Game.Obj("Monster1").GetComponent<Soldier>();

    // The items owned and chosen at the stage select, then the battle with the monsters' own blows
    // made harmless (the test deals the blows it measures).
    static Player Fight(params (int id, int n)[] items)
    {
        Player p = Battle.Select();
        foreach (var (id, n) in items)
        {
            p.AddItem(id, n);
            Game.Do("call Item/" + id + " OnItem");
        }
        Battle.Go();
        foreach (Soldier m in Battle.Monsters) m.Power = 0;
        return p;
    }

    // What one blow of the hero (Harm.HarmMonster) takes from Monster1 standing next to it.
    static int Hit(int seed = 3)
    {
        Soldier m = M1;
        m.transform.position = Battle.Hero.transform.position + Vector3.right;
        m.life = 100000;
        Random.InitState(seed);
        Battle.Hero.GetComponent<Harm>().HarmMonster();
        return 100000 - m.life;
    }

    // What one blow of Monster1 with this power (Harm.HarmPlayer) takes from the hero's life.
    static int Hurt(int power, int seed = 3)
    {
        Soldier h = HeroS;
        int life = h.life;
        Random.InitState(seed);
        M1.GetComponent<Harm>().HarmPlayer(power, M1);
        return life - h.life;
    }

    [Fact]
    public void ChosenItemsFillTheSlotsAndRaiseTheHeroDamageForTheirTime()
    {
        Player p = Battle.Select();
        foreach (int id in new[] { 500004, 500004, 500005, 500006, 500012 }) p.AddItem(id, 1);
        // One not owned, three taken, a fourth refused, one pressed again: put back.
        Game.Do("call Item/500013 OnItem", "call Item/500004 OnItem", "call Item/500005 OnItem", "call Item/500012 OnItem",
            "call Item/500006 OnItem", "call Item/500004 OnItem");
        Assert.False(Game.Shown("Item/500013/XuanZhong") || Game.Shown("Item/500006/XuanZhong") || Game.Shown("Item/500004/XuanZhong"));
        Assert.Equal(new[] { 0, 500005, 500012 }, p.selected);
        Game.Do("call Item/500004 OnItem");
        Assert.True(Game.Shown("Item/500004/XuanZhong"));
        Assert.Equal(new[] { 500004, 500005, 500012 }, p.selected);

        Battle.Go();
        foreach (Soldier m in Battle.Monsters) (m.Power, m.life) = (0, 100000);   // none falls to the hero's own blows
        Assert.Equal(("2", "1", "1"), (Game.Text("InitBuff/Buff1/Num"), Game.Text("InitBuff/Buff2/Num"), Game.Text("InitBuff/Buff3/Num")));

        int plain = Hit();
        Assert.InRange(plain, 45, 54);                       // attack 50 on armor 10, no crit for this seed

        // Damage +20%: the same blow takes a fifth more; one item fewer, saved; the buff's name shows.
        Game.Do("call InitBuff OnBuff1");
        Assert.Equal(plain + (int)(0.2f * plain), Hit());
        GameData saved = Game.Saved();
        Assert.Equal(("1", 1, 1), (Game.Text("InitBuff/Buff1/Num"), p.FingItemNum(500004), saved.itemNum[System.Array.IndexOf(saved.itemID, 500004)]));
        string hero = Battle.Hero.name;
        Assert.Equal((true, "小伤害提升"), (Game.Shown(hero + "/UI/Buff"), Game.Text(hero + "/UI/Buff/Text")));
        Game.Do("wait 2.1");
        Assert.False(Game.Shown(hero + "/UI/Buff"));
        // Another one 10 s later starts the 15 s anew; the last item hides its button, a press then does nothing.
        Game.Do("wait 7.9", "call InitBuff OnBuff1", "call InitBuff OnBuff1", "wait 14.8");
        Assert.Equal((false, 0), (Game.Shown("InitBuff/Buff1"), p.FingItemNum(500004)));
        Assert.Equal(plain + (int)(0.2f * plain), Hit());
        Game.Do("wait 0.3");
        Assert.Equal(plain, Hit());

        // Attack +20%: attack 60 makes 72 a blow (±10%).
        Game.Do("call InitBuff OnBuff2");
        Assert.InRange(Hit(), 64, 79);
        // A skill's area hit of 100 (no crit) takes 120 ±10% from each monster in reach, not more from each later one.
        p.Roledata[0].data.role_BaoJi = 0;
        foreach (Soldier m in Battle.Monsters) (m.transform.position, m.life) = (Battle.Hero.transform.position + Vector3.right, 100000);
        Battle.Hero.GetComponent<Harm>().Skillround(Vector3.zero, 100, 100);
        Assert.All(Battle.Monsters, m => Assert.InRange(100000 - m.life, 108, 132));
        Game.Do("wait 15");
        Assert.Equal(plain, Hit());

        // Reflection 20%: the monster that strikes loses a fifth of what it dealt.
        Soldier m1 = M1;
        m1.life = 1000;
        int dealt = Hurt(100);
        Assert.Equal(1000, m1.life);
        Game.Do("call InitBuff OnBuff3");
        Assert.Equal(dealt, Hurt(100));
        Assert.Equal(1000 - (int)(0.2f * dealt), m1.life);
        p.Roledata[0].data.role_ShanBi = 1.01f;             // so does its own blow through its AI (the hero's all miss)
        (m1.Power, m1.life) = (100, 1000);
        Assert.True(Battle.Until(() => m1.life < 1000, 3));
        m1.Power = 0;
        m1.life = 5;                                         // a blow it does not survive: its AI sees it die
        Hurt(100);
        Assert.True(Battle.Until(() => !Battle.Monsters.Contains(m1), 3) && p.MoniGold > 0);
        Assert.Equal(4, p.GameBuffUseNumber);               // the uses of this battle
        Game.NoErrors();
    }

    [Fact]
    public void LifeBuffsRaiseMaxLifeHealAndHealOverTimeAndUsedUpItemsLeaveTheChoice()
    {
        Player p = Fight((500007, 1), (500008, 2), (500009, 2));
        Soldier h = HeroS;
        Slider bar = Game.Obj(Battle.Hero.name + "/UI/Hp/Slider").GetComponent<Slider>();
        // Max life +20% for 15 s.
        h.life = 400;
        Game.Do("call InitBuff OnBuff1");
        Assert.Equal((960, 560, 560 / 960f), (h.MaxLife, h.life, bar.value));
        Game.Do("wait 14.9");
        Assert.Equal(960, h.MaxLife);
        Game.Do("wait 0.2");
        Assert.Equal((800, 560, 560 / 800f, false), (h.MaxLife, h.life, bar.value, Game.Shown("InitBuff/Buff1")));

        // Instant heal 200, shown as +200, never above max life.
        h.life = 100;
        Game.Do("call InitBuff OnBuff3");
        Assert.Equal(300, h.life);
        Transform texts = Game.Obj(Battle.Hero.name + "/UI/Hp").transform;
        Assert.Equal("+200", texts.GetChild(texts.childCount - 1).GetComponent<Text>().text);
        h.life = 790;
        Game.Do("call InitBuff OnBuff3");
        Assert.Equal(800, h.life);

        // 20 a second for 10 s.
        h.life = 500;
        Game.Do("call InitBuff OnBuff2", "wait 5.5");
        Assert.Equal(600, h.life);
        Game.Do("wait 5");
        int healed = h.life;
        Assert.InRange(healed, 680, 700);
        Game.Do("wait 3");
        Assert.Equal(healed, h.life);                        // ended after 10 s

        // A retry keeps what is left: the used-up items leave their slots; so does the stage select.
        foreach (Soldier m in Battle.Monsters) m.Power = 20;
        h.life = 1;
        Assert.True(Battle.Until(() => Game.Shown("UI/Lose"), 20));
        Game.Do("call UI/Lose/Again Again");
        Assert.True(Battle.Until(() => Battle.Monsters.Count > 0, 4));
        Assert.Equal(("1", 500008), (Game.Text("InitBuff/Buff1/Num"), p.GameItem[0]));
        Assert.False(Game.Shown("InitBuff/Buff2") || Game.Shown("InitBuff/Buff3"));
        Game.Do("call Gameui/ZanTing OpenZanting", "call UI/ZanTing/FanHui OnBackGame");
        Game.Out();
        Assert.True(Game.Shown("Item/500008/XuanZhong"));
        Assert.False(Game.Shown("Item/500007/XuanZhong") || Game.Shown("Item/500009/XuanZhong"));
        Game.NoErrors();
    }

    [Fact]
    public void ArmorShieldAndInvincibleBuffsSoftenTheMonstersBlows()
    {
        Player p = Fight((500006, 1), (500010, 2), (500011, 1));
        Soldier h = HeroS;
        string hero = Battle.Hero.name;
        int plain = Hurt(100);
        Assert.InRange(plain, 90, 109);                      // power 100 on armor 20
        Game.Do("call InitBuff OnBuff1");                    // armor +20%: 24
        Assert.InRange(Hurt(100), 74, 90);

        // The shield takes the blows while it lasts; one it cannot hold ends it (CloseHuDun).
        Game.Do("call InitBuff OnBuff2");
        Assert.True(Game.Shown(hero + "/UI/Hudun2"));
        Assert.Equal(0, Hurt(40));
        Assert.InRange(h.HuDun, 280, 299);
        Assert.Equal(h.HuDun / 300f, Game.Obj(hero + "/UI/HuDun").GetComponent<Slider>().value);
        Assert.Equal(0, Hurt(300));
        Assert.Equal((false, false, 0), (Game.Shown(hero + "/UI/Hudun2"), p.buff_HuDunBool, h.HuDun));
        Assert.True(Hurt(40) > 0);
        // The second one ends after its 15 s.
        Game.Do("call InitBuff OnBuff2", "wait 14.9");
        Assert.True(Game.Shown(hero + "/UI/Hudun2"));
        Game.Do("wait 0.2");
        Assert.False(Game.Shown(hero + "/UI/Hudun2"));
        Assert.True(Hurt(40) > 0);

        // Invincible for 3 s.
        Game.Do("call InitBuff OnBuff3");
        Assert.Equal(0, Hurt(300));
        Game.Do("wait 3");
        Assert.True(Hurt(300) > 0);
        Game.NoErrors();
    }
}
