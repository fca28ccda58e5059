/*
 * Covers two cases where one event could fire twice: two wolves reaching the goat together, and
 * the last wolf of a wave dying twice. Each test counts one sound in the printed output and
 * requires exactly one match.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules the wolves rest on, where two things happen to one wolf or the goat at once.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void two_wolves_catching_the_goat_at_once_end_the_game_once()
    {
        startGame();
        printed();
        for (int i = 0; i < 2; i++)
        {
            // Both wolves are placed right on the goat, so they catch it in the same moment.
            Object.Instantiate(gc.waveManager.enemy, gc.currentPlayer.transform.position, Quaternion.identity);
        }
        run("wait 2.5");
        Assert.Single(Regex.Matches(printed(), "sound: goatCapturedScream"));
        // Only one continue prompt may exist.
        Assert.Single(Object.FindObjectsOfType<ContinueBuddy>());
    }

    [Fact]
    public void the_last_wolf_dying_twice_completes_its_wave_once()
    {
        startGame();
        defend(() => gc.waveManager.getWaveEnding() && wolves.Length == 1);
        Enemy last = wolves.Single();
        printed();
        // onDeath is called directly twice; the wave must complete once and only advance to wave
        // 2.
        last.onDeath();
        last.onDeath();
        Assert.Single(Regex.Matches(printed(), "sound: waveCompleteSound"));
        Assert.Equal(2, gc.waveManager.Wave);
    }
}
