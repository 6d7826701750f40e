// Stand-in for the Unity engine's player loop. Not a Unity API: the host's and the tests' handle on
// the stand-in engine (frames, scene loads, prefabs, keys, quit).
// Internal hooks for the other stand-ins: RequestQuit(), LastMovie's setter, SceneObjects, Call(),
// LogException(). Every Behaviour (not only MonoBehaviour) gets Awake/Start/Update/LateUpdate by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        const double Eps = 1e-4;

        class Inv { public Behaviour target; public string method; public double due; public float repeat; public long seq; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static double clock;
        static long invSeq;
        static bool deferAwake;
        static string pendingLoad;
        internal static string sceneName = "";

        /// <summary>Exceptions thrown by scripts' messages (and scene handlers) since the last Reset.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; private set; }
        public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistent");
        public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string LastMovie { get; internal set; }
        public static IEnumerable<GameObject> Roots => objects.Where(o => !o.prefab && o.transform.parent == null).ToList();
        internal static IEnumerable<GameObject> SceneObjects => objects.Where(o => !o.prefab).ToList();

        internal static void RequestQuit() { QuitRequested = true; }

        public static void Step(float deltaTime = FrameTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            behaviours.RemoveAll(b => b.destroyed);
            var list = behaviours.ToArray();
            foreach (var b in list)
            {
                if (!Runs(b)) continue;
                if (!b.awoken) Awaken(b);
                if (!b.started) { b.started = true; Call(b, "Start"); if (!Runs(b)) continue; }
                Call(b, "Update");
            }
            foreach (var b in list)
                if (b.started && Runs(b)) Call(b, "LateUpdate");
            RunInvokes();
            foreach (var d in destroys.Where(d => d.due <= clock + Eps).ToList())
            {
                destroys.Remove(d);
                Object.DestroyNow(d.obj);
            }
            if (pendingLoad != null) LoadNow();
            keys.Clear();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        public static void Reset()
        {
            foreach (var o in objects) { o.destroyed = true; foreach (var c in o.components) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); invokes.Clear(); destroys.Clear(); pendingAwake.Clear();
            prefabs.Clear(); keys.Clear(); Errors.Clear();
            pendingLoad = null; sceneName = ""; deferAwake = false; QuitRequested = false; LastMovie = null;
            clock = 0; Time.time = 0; Time.deltaTime = 0; Time.unscaledDeltaTime = 0; Time.timeScale = 1;
            SceneManager.ClearHandlers();
        }

        public static void PressKey(KeyCode key) { keys.Add(key); }

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefab.transform.Detach();
            foreach (var go in prefab.Tree()) go.prefab = true;
            pendingAwake.RemoveAll(b => b.gameObject.prefab);
            prefabs[path] = prefab;
        }

        internal static GameObject Prefab(string path) => prefabs.TryGetValue(path, out var p) && !p.destroyed ? p : null;

        static bool Runs(Behaviour b) => !b.destroyed && b.enabled && !b.gameObject.prefab && b.gameObject.activeInHierarchy;

        // Awake now, or after the sceneLoaded handlers while a scene load builds its objects.
        internal static void Awaken(Behaviour b)
        {
            if (b.awoken || b.destroyed || b.gameObject.prefab) return;
            if (deferAwake) { if (!pendingAwake.Contains(b)) pendingAwake.Add(b); return; }
            b.awoken = true;
            Call(b, "Awake");
        }

        // Awake for every component not yet awoken in an active subtree (on add, activation, clone).
        internal static void AwakeTree(GameObject go)
        {
            if (go.prefab || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b && !b.awoken && go.activeInHierarchy) Awaken(b);
            foreach (var t in go.transform.children.ToArray())
                if (t.gameObject.activeSelf) AwakeTree(t.gameObject);
        }

        internal static void Schedule(Behaviour target, string method, float delay, float repeat)
        {
            invokes.Add(new Inv { target = target, method = method, due = clock + delay, repeat = repeat, seq = invSeq++ });
        }

        internal static void Cancel(Behaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == (object)target && i.method == method);
        }

        static void RunInvokes()
        {
            var due = invokes.Where(i => i.due <= clock + Eps).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
            foreach (var i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.due += i.repeat; else if (i.repeat < 0) invokes.Remove(i); else i.due = clock + Eps / 2;
                if (!Call(i.target, i.method))
                    Console.Error.WriteLine("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroys.Add((obj, clock + t));
        }

        internal static void RequestLoad(string name) { pendingLoad = name; }

        static void LoadNow()
        {
            string name = pendingLoad;
            pendingLoad = null;
            foreach (var root in Roots) if (!root.keep) Object.DestroyNow(root);
            sceneName = name;
            // Here the sceneLoaded handlers run before the new scene objects get Awake. In Unity
            // they run after those objects' Awake and OnEnable, and before Start.
            deferAwake = true;
            try { SceneManager.Raise(new Scene(name)); }
            finally { deferAwake = false; }
            var list = pendingAwake.OrderBy(b => b.id).ToList();
            pendingAwake.Clear();
            foreach (var b in list)
                if (!b.destroyed && b.gameObject.activeInHierarchy) Awaken(b);
        }

        // Calls a message by name at any access level, walking base classes; false if there is none.
        internal static bool Call(object target, string name, object arg = null, bool withArg = false)
        {
            var m = FindMethod(target.GetType(), name, withArg);
            if (m == null) return false;
            try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { LogException(target.GetType().Name + "." + name, e.InnerException ?? e); }
            catch (ArgumentException e) { LogException(target.GetType().Name + "." + name, e); }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                found = ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms.FirstOrDefault();
            }
            return methods[(type, name, withArg)] = found;
        }

        internal static void LogException(string where, Exception e)
        {
            Errors.Add(where + ": " + e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + where + ")\n" + e.StackTrace);
        }
    }
}
