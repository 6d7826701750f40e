// The start: boots the game on the stand-in engine, then runs typed input lines from stdin:
// call <object path> <method> [argument], wait <seconds>, key <KeyCode>, show [object path], quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
        string[] w = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        string output = "";
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "": break;
                case "call" when w.Length >= 3: output = Call(w[1], w[2], w.Length > 3 ? w[3] : null); break;
                case "wait" when w.Length == 2: Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "key" when w.Length == 2: Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Engine.Step(); break;
                case "show": output = Show(w.Length > 1 ? w[1] : null); break;
                case "quit": Application.Quit(); break;
                default: output = "usage: call <path> <method> [arg] | wait <seconds> | key <KeyCode> | show [path] | quit\n"; break;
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

    // An active object by GameObject.Find, else (inactive ones too) by walking from a root.
    public static GameObject FindPath(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go != null) return go;
        string[] parts = path.Split(new[] { '/' }, 2);
        foreach (GameObject root in Engine.Roots)
        {
            if (root.name != parts[0]) continue;
            Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    // As a button press: the method on the object's scripts, its argument converted to the parameter's type.
    static string Call(string path, string method, string arg)
    {
        GameObject go = FindPath(path);
        if (go == null) return "no object " + path + "\n";
        foreach (MonoBehaviour c in go.GetComponentsInChildren<MonoBehaviour>(true))
        {
            if (c.gameObject != go) continue;
            MethodInfo m = null;
            for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            ParameterInfo[] ps = m.GetParameters();
            object value = ps.Length == 0 || arg == null ? null : Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture);
            if (go.activeInHierarchy)
            {
                if (ps.Length == 0) go.SendMessage(method); else go.SendMessage(method, value);
            }
            else
            {
                // A button may call a script on an inactive object; SendMessage would not reach it.
                try { m.Invoke(c, ps.Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { Engine.Errors.Add(c.GetType().Name + "." + method + ": " + e.InnerException); }
            }
            var roots = new List<GameObject>(Engine.Roots);
            Engine.Step();
            if (roots.Exists(r => r == null)) Engine.Step();   // a scene was loaded: its Start
            return "";
        }
        return "no method " + method + " on " + path + "\n";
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
