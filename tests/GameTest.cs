// Runs the game as the example joins it: its scenes, the engine stand-in's frames and a player's
// commands, each test with its own saved-data file. The engine is static, as Unity is, so the tests
// run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter stdout = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        File.Delete(prefs);
    }

    // Starts, or starts again over the same saved data, from the splash; with menu, up to the
    // faded-in main menu.
    protected void Start(float aspect = 0.5625f, bool menu = true)
    {
        Scenes.aspect = aspect;
        Host.Start();
        if (menu) Do("frames 120");
    }

    // Runs the commands and returns what the game logged and printed meanwhile.
    protected string Do(params string[] commands)
    {
        int from = log.GetStringBuilder().Length;
        foreach (string command in commands) Host.Execute(command, log);
        return log.ToString().Substring(from);
    }

    protected static UIManager Ui { get { return UIManager.ui_mgr; } }
    protected static GameController Game { get { return GameController.mainController; } }
    protected static string Page { get { return UIManager.MenuPage.active.GetType().Name; } }

    // From the main menu into a stage, just after it starts.
    protected void Enter(int stage) { Do("click play", "frames 41", "click levels " + stage, "frames 41"); }

    // A tap soon after each of the next bounces.
    protected void Bounce(int bounces)
    {
        Do("frames 60", "tap");
        for (int i = 1; i < bounces; i++) Do("frames 110", "tap");
    }
}
