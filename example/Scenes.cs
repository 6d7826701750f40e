// Builds each stand-in scene when the engine stand-in loads it (SceneManager.sceneLoaded).
using UnityEngine.SceneManagement;

public static class Scenes
{
    public const string Boot = "Boot";
    public const string MainUI = "MainUI";
    public const string GuanKa = "GuanKa";   // the stage select (MainUI's OutScene goes there)
    public const string Loading = "Loading";
    public const string Test = "test";

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case Boot: BootScene.Build(); break;
            case MainUI: MainUIScene.Build(); break;
            case GuanKa: GuanKaScene.Build(); break;
            case Loading: LoadingScene.Build(); break;
            case Test: TestScene.Build(); break;
            default:
                // Every stage of the stage table is one battle scene.
                foreach (GuankaDiaoluo g in Player.GetInstance().guankadate)
                    if (g.guankaName == scene.name) { BattleScene.Build(); break; }
                break;
        }
    }
}
