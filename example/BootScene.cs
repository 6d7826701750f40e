// The first scene: the Player object with the components that live with it, kept across scenes.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class BootScene
{
    public static void Build()
    {
        GameObject go = Kit.Obj("Player");
        Player player = go.AddComponent<Player>();
        player.data = go.AddComponent<GameDataManager>();
        go.AddComponent<LoadTxtDate>();
        go.AddComponent<LoadAchievementDate>();
        go.AddComponent<AchievementStatic>();
        player._Music = go.AddComponent<AudioSource>();
        player._Music.clip = Kit.Clip("Music/BeiJing");
        player._Music.Play();   // the editor's play-on-awake
        player._Listener = go.AddComponent<AudioListener>();
        player._object_xinshou = Kit.Obj("_object_xinshou", go);
        Object.DontDestroyOnLoad(go);
        Prefabs.Register();
        SceneManager.LoadScene(Scenes.MainUI);
    }
}
