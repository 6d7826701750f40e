// The start: boots the game on the stand-in engine, then runs typed input lines from stdin:
// call <object path> <method> [argument], press <button path>, wait <seconds>, key <KeyCode>,
// show [object path], quit. Typed input is a player's hands: it reaches only shown objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        string save = Environment.GetEnvironmentVariable("GAME_SAVE");
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--save") save = args[i + 1];
        if (string.IsNullOrEmpty(save))
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            save = Path.Combine(string.IsNullOrEmpty(home) ? Directory.GetCurrentDirectory() : home, ".game-save");
        }
        Boot(save);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.Write(Execute(line));
    }

    // A fresh engine with its save in persistentDataPath; steps until the main menu has started.
    public static void Boot(string persistentDataPath)
    {
        Engine.Reset();
        Directory.CreateDirectory(persistentDataPath);
        Engine.PersistentDataPath = persistentDataPath;
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene(Scenes.Boot);
        for (int i = 0; i < 100 && SceneManager.GetActiveScene().name != Scenes.MainUI; i++) Engine.Step();
        Engine.Step();
    }

    // One typed command; returns what it prints (and the script errors it caused).
    public static string Execute(string line)
    {
        int errors = Engine.Errors.Count;
        string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        string output = "";
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "": break;
                case "call" when words.Length >= 3: output = Call(words[1], words[2], words.Length > 3 ? words[3] : null); break;
                case "press" when words.Length == 2: output = Press(words[1]); break;
                case "wait" when words.Length == 2: Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "key" when words.Length == 2: Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Step(); break;
                case "show": output = Show(words.Length > 1 ? words[1] : null); break;
                case "quit": Application.Quit(); break;
                default: output = "usage: call <path> <method> [arg] | press <path> | wait <seconds> | key <KeyCode> | show [path] | quit\n"; break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
        {
            output = "bad argument: " + e.Message + "\n";
        }
        for (int i = errors; i < Engine.Errors.Count; i++)
            output += "error: " + Engine.Errors[i].Split('\n')[0] + "\n";
        return output;
    }

    // An active object by GameObject.Find, else (inactive ones too) by walking from the roots; a path
    // part name[N] is the Nth sibling of that name, counting from 1.
    public static GameObject FindPath(string path)
    {
        GameObject go = path.Contains("[") ? null : GameObject.Find(path);
        if (go != null) return go;
        Transform t = Walk(Engine.Roots.Select(r => r.transform), path.Split('/'), 0);
        return t == null ? null : t.gameObject;
    }

    static Transform Walk(IEnumerable<Transform> level, string[] parts, int k)
    {
        string name = parts[k];
        int bracket = name.LastIndexOf('['), n;
        if (bracket <= 0 || !name.EndsWith("]") || !int.TryParse(name.Substring(bracket + 1, name.Length - bracket - 2), out n)) n = 0;
        else name = name.Substring(0, bracket);
        IEnumerable<Transform> matches = level.Where(t => t.name == name);
        if (n > 0) matches = matches.Skip(n - 1).Take(1);
        foreach (Transform t in matches)
        {
            Transform found = k == parts.Length - 1 ? t : Walk(t.Cast<Transform>(), parts, k + 1);
            if (found != null) return found;
        }
        return null;
    }

    // A shown object, or the one line that says why a player's hands can't reach it.
    static string Refuse(string path, GameObject go)
    {
        if (go == null) return "no object " + path + "\n";
        if (!go.activeInHierarchy) return "refused: " + path + " is not shown\n";
        return null;
    }

    // As a button press or a tap: a public method of a shown object's scripts, its argument converted
    // to the parameter's type. No scene's button reaches the Player object, only the store answers, and
    // what a wired button runs is reached by pressing it.
    static string Call(string path, string method, string arg)
    {
        GameObject go = FindPath(path);
        string refused = Refuse(path, go);
        if (refused != null) return refused;
        if (go.transform.root.GetComponent<Player>() != null) return "refused: no scene's button reaches the Player object\n";
        if (go.name == "libaook" && method.StartsWith("OnLibao")) return "refused: " + method + " is the store's answer, not a player's press\n";
        Button own = go.GetComponent<Button>();
        if (own != null && own.onClick.GetPersistentEventCount() > 0) return "refused: " + path + " is a button: press " + path + "\n";
        string button = PressedBy(go, method);
        if (button != null) return "refused: " + method + " is a button's press: press " + button + "\n";
        foreach (MonoBehaviour c in go.GetComponentsInChildren<MonoBehaviour>())
        {
            if (c.gameObject != go) continue;
            MethodInfo m = null;
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            ParameterInfo[] ps = m.GetParameters();
            object value = ps.Length == 0 || arg == null ? null : Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture);
            try { m.Invoke(c, ps.Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Engine.Errors.Add(c.GetType().Name + "." + method + ": " + e.InnerException); }
            Frame();
            return "";
        }
        return "no public method " + method + " on " + path + "\n";
    }

    // The path of a wired button whose onClick runs this method of go's scripts, or null.
    static string PressedBy(GameObject go, string method)
    {
        foreach (GameObject root in Engine.Roots)
            foreach (Button b in root.GetComponentsInChildren<Button>(true))
                for (int i = 0; i < b.onClick.GetPersistentEventCount(); i++)
                {
                    Component target = b.onClick.GetPersistentTarget(i) as Component;
                    if (target != null && target.gameObject == go && b.onClick.GetPersistentMethodName(i) == method) return PathOf(b.transform);
                }
        return null;
    }

    // The path FindPath takes back to t, with name[N] where siblings share a name.
    static string PathOf(Transform t)
    {
        IEnumerable<Transform> level = t.parent == null ? Engine.Roots.Select(r => r.transform) : t.parent.Cast<Transform>();
        List<Transform> same = level.Where(s => s.name == t.name).ToList();
        string name = same.Count > 1 ? t.name + "[" + (same.IndexOf(t) + 1) + "]" : t.name;
        return t.parent == null ? name : PathOf(t.parent) + "/" + name;
    }

    // A shown button's onClick, as the editor wired it.
    static string Press(string path)
    {
        GameObject go = FindPath(path);
        string refused = Refuse(path, go);
        if (refused != null) return refused;
        Button button = go.GetComponent<Button>();
        if (button == null) return "no button on " + path + "\n";
        try { button.onClick.Invoke(); }
        catch (Exception e) { Engine.Errors.Add("Button " + path + ": " + e); }
        Frame();
        return "";
    }

    // The frame after a press; a second one when a scene was loaded (its Start).
    static void Frame()
    {
        var roots = new List<GameObject>(Engine.Roots);
        Engine.Step();
        if (roots.Exists(r => r == null)) Engine.Step();
    }

    // The active objects under path (or all roots), one a line, indented, with their texts.
    static string Show(string path)
    {
        var sb = new StringBuilder();
        if (path == null)
            foreach (GameObject root in Engine.Roots) Write(sb, root.transform, 0);
        else
        {
            GameObject go = FindPath(path);
            if (go == null) return "no object " + path + "\n";
            Write(sb, go.transform, 0);
        }
        return sb.ToString();
    }

    static void Write(StringBuilder sb, Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        sb.Append(' ', depth * 2).Append(t.name);
        Text text = t.GetComponent<Text>();
        if (text != null) sb.Append(" \"").Append(text.text).Append('"');
        sb.Append('\n');
        foreach (Transform c in t) Write(sb, c, depth + 1);
    }
}
