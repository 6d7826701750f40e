// Small builders shared by the stand-in scenes: objects, UI pieces, prefabs and blank assets.
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
    // A new object under parent (a root when parent is null).
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (!active) go.SetActive(false);
        return go;
    }

    // A new object carrying one component.
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static Text Text(string name, GameObject parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent)
    {
        return Add<Image>(name, parent);
    }

    // name1..nameN (or named by the given ids) under parent.
    public static GameObject[] Objs(string name, GameObject parent, int count, bool active = true, int first = 1)
    {
        var gos = new GameObject[count];
        for (int i = 0; i < count; i++) gos[i] = Obj(name + (first + i), parent, active);
        return gos;
    }

    // The same component added to each object.
    public static T[] Each<T>(GameObject[] gos) where T : Component
    {
        var cs = new T[gos.Length];
        for (int i = 0; i < gos.Length; i++) cs[i] = gos[i].AddComponent<T>();
        return cs;
    }

    // Takes a built object out of the scene as a prefab (an asset an editor field points at).
    public static GameObject Prefab(string path, GameObject go)
    {
        Engine.RegisterPrefab(path, go);
        return go;
    }

    // An OutScene button as the editor wires it: SetLoading, then OutScenes, so the way to the target
    // scene passes through the Loading scene.
    public static GameObject Out(string name, string target, bool active = true)
    {
        OutScene o = Add<OutScene>(name, null, active);
        o.name = Scenes.Loading;
        o.LoadingName = target;
        Button b = o.gameObject.AddComponent<Button>();
        b.onClick.AddListener(o.SetLoading);
        b.onClick.AddListener(o.OutScenes);
        return o.gameObject;
    }

    // Missing art and sound: the Resources stand-in answers a blank placeholder named after the path.
    public static AudioClip Clip(string path)
    {
        return Resources.Load(path, typeof(AudioClip)) as AudioClip;
    }

    public static AudioClip[] Clips(string path, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = Clip(path + (i + 1));
        return clips;
    }
}
