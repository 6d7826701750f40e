// Stand-in for the Unity engine's Resources and its assets: text files beside the program as
// TextAsset, prefabs the host registered (Engine.RegisterPrefab), blank Sprite/AudioClip placeholders.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && Engine.Prefab(path) is GameObject prefab) return prefab;
            if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = path };
            if (systemTypeInstance == typeof(AudioClip)) return new AudioClip { name = path };
            var file = Path.Combine(Engine.ResourcesFolder, path + ".txt");
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            return null;
        }

        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }
}
