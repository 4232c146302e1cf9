// What every test starts from: nothing saved, the scripts' static counters cleared, the Player's
// scenes registered, and the printed output kept, so that a script's exception fails the test.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(printed);
        PlayerPrefs.DeleteAll();
        Gamemanager.totalenemy = Gamemanager.score = locking.levelnumber = Gunselect.gunnumber = 0;
        Gamemanager.iscomplete = Engine.quit = false;
        AudioListener.volume = 1;
        Input.keys.Clear();
        Input.axes.Clear();
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", printed.ToString());
    }

    /// <summary>What the game printed since the last call.</summary>
    protected string Printed()
    {
        var text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>Loads the scene afresh (the old scene switched off, time running) and runs the frame in which its scripts start.</summary>
    protected static void Load(string scene)
    {
        foreach (var old in Engine.objects) old.SetActive(false);
        Time.timeScale = 1;
        Application.LoadLevel(scene);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Starts level n as its button does (levelnumber set, "Game" loaded), and the first soldiers.</summary>
    protected static Gamemanager Level(int n)
    {
        locking.levelnumber = n;
        Load("Game");
        Engine.Frame();
        return Find<Gamemanager>("Gamemaster");
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static T[] All<T>() => Engine.Active().Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static Slider Health => Find<Slider>("Health");

    /// <summary>Flashes of that prefab within 4 units of the object.</summary>
    protected static int Flashes(string prefab, Component near) =>
        All<destroymuzzle>().Count(f => f.name == prefab + "(Clone)" && Vector3.Distance(f.transform.position, near.transform.position) < 4);
}
