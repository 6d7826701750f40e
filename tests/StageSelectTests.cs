/*
 * Checks the stage select scene: the stage list built from won stages, the three-stage view around
 * the chosen stage, the clouds shown while choosing, and the way into battle through Loading. Won
 * marks stages as a victory does, Game.Out moves between scenes by the OutScene button, and Chosen
 * asserts which of Shang, Zhong and Xia holds the hero and which numbers the three slots show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageSelectTests
{
    // Stages 1..last won, as a battle's victory saves them.
    static void Won(int last)
    {
        // Stages are won in order from 1, so after Won(4) stage 5 is the current one.
        for (int id = 1; id <= last; id++) Player.GetInstance().SetGuanKaType(id);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    // The chosen stage and its neighbours, and where the hero stands.
    static void Chosen(string place, int first)
    {
        foreach (string s in new[] { "Shang", "Zhong", "Xia" })
            Assert.Equal(s == place, Game.Shown("InitGuanKa/" + s));
        for (int i = 0; i < 3; i++)
            Assert.Equal((first + i).ToString(), Game.Text("InitGuanKa/Guanka" + (i + 1) + "/GuankaNumber"));
        Transform at = Game.Obj("InitGuanKa/" + place).transform;
        Assert.Equal(5, at.childCount);
        foreach (Transform hero in at)
            Assert.Equal(hero.name == Player.GetInstance().player_roleID + "(Clone)", hero.gameObject.activeSelf);
    }

    [Fact]
    public void StageListShowsClearedCurrentAndLockedStages()
    {
        Player p = Game.Boot();
        // Before the tutorial is done, the scene shows its first battle with stage 1 at the
        // bottom.
        Game.Out();
        Assert.Equal("GuanKa", Scene);
        Assert.True(Game.Shown("InitGuanKa/XinShou1"));     // the tutorial's first battle
        Chosen("Xia", 1);

        Game.Out();
        p.SetXinShou();
        Assert.Equal("MainUI", Scene);
        Won(4);
        Game.Out();
        Assert.False(Game.Shown("InitGuanKa/XinShou1"));
        Transform gen = Game.Obj("InitGuanKa/Gen").transform;
        Assert.Equal(99, gen.childCount);
        for (int i = 0; i < 99; i++)
        {
            Transform b = gen.GetChild(i);
            // With 4 stages won, buttons 0 to 3 are cleared, button 4 (stage 5) is current and the
            // rest are locked.
            Assert.Equal(i < 4 ? "tongguan(Clone)" : i == 4 ? "dangqian(Clone)" : "suo(Clone)", b.name);
            Assert.Equal((i + 1).ToString(), b.Find("GuankaNumber").GetComponent<Text>().text);
        }
        // The scroll value is (98 - current index) / 98, so index 4 gives 94/98 and index 98 gives
        // 0.
        Assert.Equal(94 / 98f, Game.Obj("InitGuanKa/Scrollbar").GetComponent<Scrollbar>().value, 4);
        Chosen("Zhong", 4);                                  // the current stage in the middle
        Assert.Equal(5, p.UpGuankaID);

        // A locked stage does nothing.
        Game.Do("call InitGuanKa/Gen/suo(Clone) OnGuanka", "wait 2");
        Assert.False(Game.Shown("UI/Texiao"));
        Assert.True(Game.Shown("UI/Di"));
        Assert.Equal(5, p.UpGuankaID);
        // An open one: clouds, then that stage with its neighbours.
        Game.Do("call InitGuanKa/Gen/tongguan(Clone) OnGuanka");
        Assert.True(Game.Shown("UI/Texiao"));
        Assert.False(Game.Shown("UI/Di"));
        // The first cleared button is stage 1, placed at the bottom with 2 and 3 above it.
        Assert.Equal(1, p.UpGuankaID);
        // The view changes under the clouds, before they clear at 2 s.
        Game.Do("wait 1.3");
        Chosen("Xia", 1);
        Game.Do("wait 0.7");
        Assert.False(Game.Shown("UI/Texiao"));
        // Stage 3 has a stage on each side, so it stands in the middle with 2 and 4.
        Game.Do("call InitGuanKa/Gen/tongguan(Clone)[3] OnGuanka", "wait 2");   // the third of that name
        Assert.Equal(3, p.UpGuankaID);
        Chosen("Zhong", 2);
        Game.Do("call InitGuanKa/Gen/dangqian(Clone) OnGuanka", "wait 2");
        Chosen("Zhong", 4);
        // CloseYun: clouds over the chosen stage.
        Game.Do("call CloseYun OnClose");
        Assert.True(Game.Shown("UI/Texiao"));
        Game.Do("wait 2");
        Assert.False(Game.Shown("UI/Texiao"));
        Chosen("Zhong", 4);

        Game.Out();
        Assert.Equal("MainUI", Scene);
        // Back in the main scene, gold still shows the 3000 of a new save.
        Assert.Equal("3000", Game.Text("InitMain/Gold"));
    }

    [Fact]
    public void LastStageStandsAtTheTop()
    {
        Player p = Game.Boot();
        p.SetXinShou();
        Won(98);
        Game.Out();
        // With 98 won, current stage 99 is the last button, so the scroll sits at 0 and the hero
        // stands at the top.
        Assert.Equal(0f, Game.Obj("InitGuanKa/Scrollbar").GetComponent<Scrollbar>().value);
        Chosen("Shang", 97);
        // Choosing stage 1 and then the current stage again must bring back the same view.
        Game.Do("call InitGuanKa/Gen/tongguan(Clone) OnGuanka", "wait 2", "call InitGuanKa/Gen/dangqian(Clone) OnGuanka", "wait 2");
        Chosen("Shang", 97);
        Assert.Equal(99, p.UpGuankaID);
    }

    [Fact]
    public void GoGameLoadsTheStageThroughLoading()
    {
        Player p = Game.Boot();
        p.SetXinShou();
        Won(20);
        Game.Out();
        // With 20 won, GoGame starts stage 21, saves it and names ChangJing2 as the scene Loading
        // leads to.
        Game.Do("call GoGame OnGame");
        Assert.Equal("Loading", Scene);
        Assert.Equal(21, p.GuankaID);
        Assert.Equal(21, Game.Saved().GuankaID);
        Assert.Equal("ChangJing2", p.loadingname);
        Program.Execute("wait 0.5");                         // the battle scene is another test's job
        Assert.Equal("ChangJing2", Scene);
    }

    [Fact]
    public void MovieOfTheDeployedHeroThenTest()
    {
        // The movie played is chosen by the deployed hero, and the test scene follows it.
        Game.Boot().SetRoleID(1002);
        Game.Do("call TanChuang/Movie OnOpenPanel");
        Assert.Equal("3101.mp4", Engine.LastMovie);
        Assert.Equal("test", Scene);
    }
}
