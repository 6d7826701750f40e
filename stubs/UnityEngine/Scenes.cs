// Stand-in for the Unity engine's scene loading: Application (LoadLevel, LoadLevelAsync, Quit,
// persistentDataPath) and UnityEngine.SceneManagement. A load happens at the end of the frame
// (Engine.Step): the roots not kept by DontDestroyOnLoad go, then sceneLoaded lets the host build.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevelAsync(string name) { Engine.RequestLoad(name); }
        public static void Quit() { Engine.RequestQuit(); }
        public static string persistentDataPath => Engine.PersistentDataPath;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static Scene GetActiveScene() => new Scene(Engine.sceneName);

        internal static void ClearHandlers() { sceneLoaded = null; }

        internal static void Raise(Scene scene)
        {
            if (sceneLoaded == null) return;
            foreach (Action<Scene, LoadSceneMode> h in sceneLoaded.GetInvocationList())
            {
                try { h(scene, LoadSceneMode.Single); }
                catch (Exception e) { Engine.LogException("sceneLoaded(" + scene.name + ")", e); }
            }
        }
    }
}
