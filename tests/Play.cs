using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program as the start does, with its own data folder, in editor mode (so
/// Back does not end the test run), and drives it with the start's commands.
/// </summary>
public abstract class Play : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    private readonly string data = Path.Combine(Path.GetTempPath(), "goat-tests", Guid.NewGuid().ToString());

    protected Play()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
        Console.SetOut(output);
        Application.isEditor = true;
        UnityEngine.Random.InitState(3);
        // the pause flag as a new process has it; a new game clears the power-up flags itself
        Pausable.paused = false;
        Program.start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(data))
        {
            Directory.Delete(data, true);
        }
    }

    /// <summary>
    /// what the program has written since the last call
    /// </summary>
    protected string printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static void run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.command(command);
        }
    }

    protected static GameController gc
    {
        get { return GameController.gc; }
    }

    protected static Enemy[] wolves
    {
        get { return UnityEngine.Object.FindObjectsOfType<Enemy>(); }
    }

    /// <summary>
    /// the Game scene, with the tutorial done unless asked for
    /// </summary>
    protected static void startGame(bool tutorialDone = true)
    {
        PlayerDataController.getInstance().setTutoralDone(tutorialDone);
        run("click Buttons targScene Game");
    }

    protected static void tap(Vector2 point)
    {
        run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", point.x, point.y));
    }

    /// <summary>
    /// runs frames until the condition holds, failing after the given seconds; returns the seconds
    /// </summary>
    protected static float waitFor(Func<bool> condition, float seconds = 30)
    {
        float waited = 0;
        for (; !condition(); waited += Host.frameStep)
        {
            Assert.True(waited < seconds, "timed out");
            Host.step();
        }
        return waited;
    }

    /// <summary>
    /// taps each wolf as soon as it is on the screen, until the condition holds; returns the taps
    /// </summary>
    protected static int defend(Func<bool> condition, float seconds = 60)
    {
        int taps = 0;
        waitFor(() =>
        {
            Enemy wolf = wolves.FirstOrDefault(w => w.transform.position.x > 0 && w.transform.position.y > 0
                && w.transform.position.x < GameController.screenWidth);
            if (wolf)
            {
                tap(wolf.transform.position);
                taps++;
            }
            return condition();
        }, seconds);
        return taps;
    }
}
