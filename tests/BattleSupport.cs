// Shared by the battle tests: a new game taken to a stage's battle, the fighters, taps and waiting.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

static class Battle
{
    // A new game past the tutorial, `hero` deployed and the stages before `stage` won, at the stage
    // select with `stage` chosen (choose items here: Player.AddItem, then `call Item/5000xx OnItem`).
    public static Player Select(int stage = 1, int hero = 1001)
    {
        Player p = Game.Boot();
        p.SetXinShou();
        p.SetRoleID(hero);
        for (int id = 1; id < stage; id++) p.SetGuanKaType(id);
        Game.Out();
        Assert.Equal(stage, p.UpGuankaID);
        return p;
    }

    // GoGame with Random seeded, then frames until the first wave stands in the scene.
    public static Player Go(int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        Game.Do("call GoGame OnGame");
        Assert.True(Until(() => Monsters.Count > 0, 5), "no first wave");
        Game.NoErrors();
        return Player.GetInstance();
    }

    public static Player Start(int stage = 1, int hero = 1001, int seed = 1)
    {
        Select(stage, hero);
        return Go(seed);
    }

    public static GameObject Hero => Game.Obj(Player.GetInstance().player_roleID + "(Clone)");

    // The monsters BattleManager still counts in the fight.
    public static List<Soldier> Monsters =>
        UnityEngine.Object.FindObjectOfType(typeof(BattleManager)) is BattleManager m
        ? m.getMonsters().Cast<GameObject>().Select(g => g.GetComponent<Soldier>()).ToList() : new List<Soldier>();

    // Frames until the condition holds (true) or the seconds have passed (false).
    public static bool Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds; t += Engine.FrameTime)
        {
            if (done()) return true;
            Engine.Step();
        }
        return done();
    }

    // The player's tap every 0.5 s until the condition holds.
    public static bool TapUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds; t += 0.5f)
        {
            if (done()) return true;
            Game.Do("call " + Hero.name + " OnAttck");
            Until(done, 0.5f);
        }
        return done();
    }
}
