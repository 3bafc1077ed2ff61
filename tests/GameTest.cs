using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game of example/ on a PlayerPrefs file of its own, plays it as a player
// does, and reads the screen, the save and what the game printed.
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(Output);
        Launch();
    }

    // A fresh start on the same PlayerPrefs file.
    protected static void Launch()
    {
        Engine.Reset();
        typeof(SettingLogic).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UnityEngine.Random.InitState(7);
        GameScene.Start();
    }

    protected static void Relaunch()
    {
        Engine.Quit();
        Launch();
    }

    protected static void Play(params string[] lines)
    {
        foreach (var line in lines) GameScene.Input(line);
    }

    // First launch, then a new game faded in; the tutorials count as seen and the random pickups
    // stay away unless asked for.
    protected static void NewGame(string difficulty = "NewEasyGame", bool tutorials = false, bool pickups = false)
    {
        Play("OpenGameDifficultyPanel");
        if (!tutorials) Data.ShownTutorialsArray = Enumerable.Repeat(true, 9).ToArray();
        Play(difficulty, "1");
        foreach (var spawner in UnityEngine.Object.FindObjectsOfType<PowerupSpawner>()) spawner.enabled = pickups;
    }

    protected static SaveData Data { get { return SettingLogic.Instance.Data; } }

    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    // A copy of a spawner's ball or pickup at a world position, as the spawner makes them.
    protected static GameObject Drop(GameObject prefab, float x, float y)
    {
        var copy = UnityEngine.Object.Instantiate(prefab, GameObject.Find("GameplayStuff").transform);
        copy.transform.position = new Vector3(x, y, 0);
        return copy;
    }

    protected static GameObject Ball(int id, float x, float y)
    {
        return Drop(Find<BallSpawner>("BallSpawner").BallArray[id], x, y);
    }

    protected static GameObject Pickup(string spawner, float x = 7.9f, float y = -1)
    {
        return Drop(Find<PowerupSpawner>(spawner).PowerupBall, x, y);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
