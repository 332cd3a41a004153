/*
 * Base for the scene tests. Its static constructor points PlayerPrefs at a file in the temp folder
 * and registers the scenes once. Each test's constructor deletes that file and sets timeScale back
 * to 1, so no saved setting or stopped time leaks between tests. Tests run one at a time because
 * the engine, that file and Console.Out are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the example's scenes with fresh saved settings and drives them as a player would.</summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "tests-PlayerPrefs.txt"));
        Scenes.Register();
    }

    protected SceneTest()
    {
        File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS"));
        Time.timeScale = 1;
    }

    protected static void Open(string scene) => Program.Open(Engine.SceneIndex(scene));

    protected static void Run(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    /// <summary>What the game writes (ads, sounds, pages, prints) while the commands run.</summary>
    protected static string Output(params string[] commands) => Output(() => Run(commands));

    /// <summary>
    /// Console.Out is restored in finally, so a failing command does not leave later output
    /// captured.
    /// </summary>
    protected static string Output(Action act)
    {
        var writer = new StringWriter();
        var console = Console.Out;
        Console.SetOut(writer);
        try { act(); }
        finally { Console.SetOut(console); }
        return writer.ToString();
    }

    protected static string Scene => Application.loadedLevelName;
    protected static GameObject Obj(string name) => Program.Find(name);
    protected static bool Active(string name) => Obj(name).activeInHierarchy;
    protected static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static int Count(string name) => Engine.Objects.Count(g => g.name == name);
}
