using System;
using System.IO;
using UnityEngine;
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

    protected static GameObject Obj(string name) => Program.Find(name);

    protected static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();
}
