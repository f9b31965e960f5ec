using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh, with prefs of its own, and drives it by the start's commands.</summary>
public abstract class GameTest
{
    readonly StringWriter log = new();

    protected GameTest()
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetOut(log);
        Host.Open();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        var start = log.ToString().Length;
        foreach (var command in commands)
            Host.Run(command);
        return log.ToString()[start..];
    }

    /// <summary>Opens the saved level from the menu and taps to start.</summary>
    protected void Start(int level = 1)
    {
        PlayerPrefs.SetInt("level", level);
        Run("click menu PlayGame", "click player PlayGame");
    }

    protected static MoneyHoneyPlayer Player => MoneyHoneyPlayer.instance;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static int Ads => AndroidUnity.Instance.adsAsked;
    protected static bool Exists(string name) => GameObject.all.Any(o => o.name == name);
    protected static GameObject Find(string name) => GameObject.all.Last(o => o.name == name);
    protected static bool Shows(string name) => Find(name).activeSelf;
}
