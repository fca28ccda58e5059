/*
 * Plays whole games through the Play harness and checks what follows when the goat is caught.
 * Being caught brings up the Continue screen, and continuing resumes play with the secured score.
 * Giving up moves to ScoreScene, with the records saved, an interstitial ad, the leaderboard
 * scores and, after some games, a rating prompt. asked() counts the Continue screen as shown
 * whenever any live ContinueBuddy exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : Play
{
    private static bool asked()
    {
        return UnityEngine.Object.FindObjectsOfType<ContinueBuddy>().Any();
    }

    [Fact]
    public void caught_continue_restarts_the_wave_and_giving_up_ends_the_game()
    {
        startGame();
        // defend is given a condition on gc.milkGame, and the score once it returns is what must
        // survive the continue.
        defend(() => gc.milkGame);
        int secured = ScoreHandler.getScore();
        waitFor(() => gc.currentPlayer.anim.GetBool("WaveActive"));
        waitFor(asked, 120);
        Assert.True(gc.failed);
        Assert.Empty(wolves);
        Assert.Contains("sound: goatCapturedScream", printed());
        run("click Continue continuePlaying");
        Assert.False(asked());
        Assert.False(gc.failed);
        Assert.Equal(secured, ScoreHandler.getScore());
        Assert.Equal(2, gc.waveManager.Wave);
        waitFor(() => wolves.Length > 0, 5);
        // caught again: the Continue screen asks again
        waitFor(asked, 120);
        int score = ScoreHandler.getScore();
        run("click Continue giveUp");
        Assert.Equal("ScoreScene", SceneController.getSceneController().getCurrentScene());
        Assert.Equal(1, PlayerDataController.getInstance().getGamesPlayed());
        Assert.Equal(score, PlayerPrefs.GetInt("HighestScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestWave"));
        Assert.Contains("ad: interstitial", printed());
        run("click Buttons createLeaderboardUI");
        // The stub leaderboard line lists each board with the best score reported to it.
        Assert.Contains("leaderboard: YOUR_HIGHSCORE_LEADERBOARD_ID " + score + " YOUR_HIGHEST_WAVE_LEADERBOARD_ID 1", printed());
    }

    [Fact]
    public void game_overs_keep_the_best_show_ads_every_few_and_ask_for_a_rating_after_three_games()
    {
        var ads = new bool[5];
        int best = 0;
        for (int game = 1; game <= 5; game++)
        {
            startGame();
            waitFor(asked, 120);
            best = System.Math.Max(best, ScoreHandler.getScore());
            run("click Continue giveUp");
            ads[game - 1] = printed().Contains("ad: interstitial");
            bool rateAsked = UnityEngine.Object.FindObjectsOfType<ButtonBuddy>().Any(b => b.gameObject.name == "Rate");
            // Only the fourth game over puts up the Rate object.
            Assert.Equal(game == 4, rateAsked);
            if (rateAsked)
            {
                run("click Rate redoRate");
                Assert.Contains("open URL: https://play.google.com/store/apps/details", printed());
            }
        }
        Assert.Equal(best, PlayerPrefs.GetInt("HighestScore"));
        Assert.True(ads[0]);
        Assert.False(ads[1]);
        // Ads show after the first game but not after the second, and on two or three of the five
        // games in all.
        Assert.InRange(ads.Count(ad => ad), 2, 3);
    }
}
