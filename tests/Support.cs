// Shared by the tests: a game on a fresh save, typed commands, what the user sees, what is saved.
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static string Dir;

    // A new game on a fresh save folder, or a restart on the last one; the user acts once the menu
    // has settled (the Player reads the bag 0.5 s after the start).
    public static Player Boot(bool restart = false)
    {
        if (!restart) Dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Program.Boot(Dir);
        Engine.Run(0.5f);
        NoErrors();
        return Player.GetInstance();
    }

    // Typed commands as a user types them; each must run without a script error.
    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Assert.True(Program.Execute(line) == "", line + ": " + string.Join("\n", Engine.Errors));
    }

    // The way to the other scene by the OutScene button, through the Loading scene.
    public static void Out() => Do("press OutScene", "wait 0.6");

    // The store's paid answer for pack n: only the store (here the test) gives it.
    public static void Paid(int n)
    {
        Obj("libaook").SendMessage("OnLibao" + n, "true");
        Engine.Step();
        NoErrors();
    }

    public static GameObject Obj(string path)
    {
        GameObject go = Program.FindPath(path);
        Assert.True(go != null, "no object " + path);
        return go;
    }

    public static string Text(string path) => Obj(path).GetComponent<Text>().text;

    public static bool Shown(string path) => Obj(path).activeInHierarchy;

    // The save file as written, read on its own.
    public static GameData Saved()
    {
        using (FileStream f = File.OpenRead(Path.Combine(Dir, "GameData.xml")))
            return (GameData)new XmlSerializer(typeof(GameData)).Deserialize(f);
    }

    public static void Save(GameData data)
    {
        using (FileStream f = File.Create(Path.Combine(Dir, "GameData.xml")))
            new XmlSerializer(typeof(GameData)).Serialize(f, data);
    }

    public static void NoErrors() => Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
}
