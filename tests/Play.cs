using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh for a test, as the host does, with its own prefs file, a culture and
/// seeded random numbers, and drives it with the host's commands.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected void Boot(string culture = "en-US", string storedPrefs = "")
    {
        File.WriteAllText(prefs, storedPrefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Host.Boot();
    }

    /// <summary>From the menu into the game, as the player goes.</summary>
    protected GameController Enter(string storedPrefs = "")
    {
        Boot("en-US", storedPrefs);
        Do("click Play", "wait 0.6");
        return Seeded();
    }

    /// <summary>The spawner's own dice, seeded.</summary>
    static GameController Seeded()
    {
        typeof(SpawningController).GetField("rnd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(Find<SpawningController>("Spawner"), new System.Random(3));
        return Game;
    }

    /// <summary>The saved phase comes back when the game scene starts again (GameButtons 5).</summary>
    protected GameController Restart(int lastPhase)
    {
        PlayerPrefs.SetInt("lastPhase", lastPhase);
        Do("click Restart", "wait 0.6");
        return Seeded();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    protected static GameController Game { get { return GameObject.Find("GM").GetComponent<GameController>(); } }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>A fish from the game's prefabs, put where the test wants it under the spawner.</summary>
    protected static Fish Place(GameObject prefab, bool eatable, Vector3 at)
    {
        GameObject fish = UnityEngine.Object.Instantiate(prefab, GameObject.Find("Spawner").transform);
        fish.transform.position = at;
        fish.GetComponent<Fish>().eatable = eatable;
        fish.GetComponent<Fish>().size = 0.7f;
        return fish.GetComponent<Fish>();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
