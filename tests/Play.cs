using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game through the example's scenes and commands, with a fresh data folder.</summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own empty folder.
    /// </summary>
    protected readonly string Data = Directory.CreateTempSubdirectory("monster-test-").FullName;

    /// <summary>Starts the game at Splash and waits until the selection screen is up.</summary>
    protected void Start(string moreGames = "")
    {
        Game.Start(Data, moreGamesAddress: moreGames);
        // One second covers Splash.
        Run("wait 1");
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Command(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// "Active" here means GameObject.Find returns the object.
    /// </summary>
    protected static bool Active(string name) => GameObject.Find(name) != null;
    protected static bool Printed(string line) => Host.Printed.Contains(line);
    protected static int Count(string line) => Host.Printed.Count(l => l == line);

    public void Dispose()
    {
        // A folder still in use is left behind rather than failing the test.
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
