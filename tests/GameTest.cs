using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test loads the example's scene anew, with its own empty data folder, and plays it with the
/// example's commands; the game's code must throw nothing into the engine meanwhile.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Host.DataPath = DataPath;
        Host.Errors.Clear();
        Scene.Load();
        Host.Run(2);
    }

    public void Dispose()
    {
        Directory.Delete(DataPath, true);
        Assert.Empty(Host.Errors);
    }

    /// <summary>Runs commands as typed, each followed by 2 s of game time; Host.Played holds the last one's sounds.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Played.Clear();
            Assert.Null(Pointer.Command(command));
            Host.Run(2);
        }
    }

    protected static T Find<T>(string name) where T : Component => Object.FindObjectsOfType<T>(true).Last(c => c.name == name);
    protected static bool Shows(string name) => Object.FindObjectsOfType<Transform>().Any(t => t.name == name);
    protected static Profile Player => Player_Profile.GetProfile();
    protected static float Bar => Find<Image>("ProgressBar").fillAmount;

    protected static void NewGame() =>
        Do("click New game", "type Name Ana", "type Age 20", "pick Country Portugal", "pick Sex Female", "click Create");

    /// <summary>Through the tutorial and the intro to Level_1's first card.</summary>
    protected static void ToStory()
    {
        NewGame();
        Do("wait 3", "swipe right", "click Next", "click Next");
    }

    /// <summary>Unlocks a tool on planet Social, as a finale would, and opens it from the level's tools panel.</summary>
    protected static void OpenTool(string tool)
    {
        ToStory();
        Player_Profile.SetPlanet("Social");
        Player_Profile.AddTool(tool);
        Do("click Tools", "click " + tool);
    }

    protected static void SolveWhyWhy() => Do("drag Cause Why1", "drag ReasonA Why2", "drag ReasonB Why3");

    /// <summary>Starts the example in a process of its own on this test's data folder.</summary>
    protected string RunExample(string input)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        start.Environment["PERSISTENT_DATA_PATH"] = DataPath;
        using Process example = Process.Start(start);
        example.StandardInput.Write(input);
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        Assert.True(example.WaitForExit(30000));
        return output;
    }
}
