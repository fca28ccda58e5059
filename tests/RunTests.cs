/*
 * Starts the built program as a separate dotnet process with commands piped to its standard input,
 * then checks its exit code and output. Each test instance gets its own temporary data folder,
 * passed through GAME_DATA_PATH. Saved player data is shared only between the runs of one test,
 * and Dispose removes the folder afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The start run as its own process, as a player runs it.
/// </summary>
public class RunTests : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps tests from sharing saved data.
    /// </summary>
    private readonly string data = Path.Combine(Path.GetTempPath(), "goat-tests", Guid.NewGuid().ToString());

    public void Dispose()
    {
        if (Directory.Exists(data))
        {
            // The delete is recursive, so it also clears the files the runs wrote.
            Directory.Delete(data, true);
        }
    }

    /// <summary>
    /// runs the start with these commands as its input; returns its exit code and output
    /// </summary>
    private (int, string) start(string commands)
    {
        var info = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        info.Environment["GAME_DATA_PATH"] = data;
        using (Process process = Process.Start(info))
        {
            process.StandardInput.Write(commands);
            // Closing input marks the end of the commands.
            process.StandardInput.Close();
            // Output is read to its end before waiting for exit, so a full output pipe cannot
            // stall the child process.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }
    }

    [Fact]
    public void back_quits_except_in_the_test_scene()
    {
        (int code, string output) = start("press Back\nshow\n");
        // Back on the title quits with a nonzero code before show can print a scene.
        Assert.NotEqual(0, code);
        Assert.DoesNotContain("scene", output);
        (code, output) = start("click Buttons targScene TestScene\npress Back\nshow\n");
        Assert.Equal(0, code);
        Assert.Contains("scene TestScene", output);
    }

    [Fact]
    public void player_data_lasts_from_one_run_to_the_next()
    {
        (int code, string output) = start("click Buttons targScene Store\nclick Buttons targScene Settings\nclick Settings settingChanged false\n");
        Assert.Contains("sound: shopSong", output);
        (code, output) = start("click Buttons targScene Store\nshow\n");
        Assert.Contains("scene Store", output);
        Assert.DoesNotContain("sound: menuSong", output);
        Assert.DoesNotContain("sound: shopSong", output);
    }
}
