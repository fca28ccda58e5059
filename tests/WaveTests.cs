/*
 * Plays the game scene through the base class's helpers, checking wolf spawning and movement, tap
 * scoring and streaks, and wave completion with milk rewards. It also covers the kill zone, the
 * first-game tutorial and pausing. Positions are world units, with the screen spanning 0 to
 * screenWidth in x. Wolves spawn outside the screen, and taps are given as world points. Waits run
 * game time, so score changes over a wait are checked as exact counts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : Play
{
    [Fact]
    public void wolves_come_at_the_goat_and_taps_score_with_a_streak()
    {
        startGame();
        // Each polled frame also checks that the goat stays inside the playfield margins until the
        // first wolf appears.
        waitFor(() =>
        {
            Vector3 goat = gc.currentPlayer.transform.position;
            Assert.InRange(goat.x, 0.3f, GameController.screenWidth - 0.3f);
            Assert.InRange(goat.y, 0.3f, GameController.playspaceHeight + 0.1f);
            return wolves.Length == 1;
        });
        Enemy wolf = wolves[0];
        Vector2 spawn = wolf.transform.position;
        // The wolf must spawn left of, right of or below the screen.
        Assert.True(spawn.x < 0 || spawn.x > GameController.screenWidth || spawn.y < 0);
        run("wait 0.2");
        Vector2 toGoat = (Vector2)gc.currentPlayer.transform.position - (Vector2)wolf.transform.position;
        Vector2 velocity = wolf.GetComponent<Rigidbody2D>().velocity;
        // A positive dot product means the wolf is moving toward the goat.
        Assert.True(velocity.x * toGoat.x + velocity.y * toGoat.y > 0);
        int score = ScoreHandler.getScore();
        printed();
        // The tap waits until the wolf is at positive x and y, so it lands on the wolf.
        waitFor(() => wolf.transform.position.x > 0 && wolf.transform.position.y > 0);
        Vector2 at = wolf.transform.position;
        tap(at);
        Assert.True(wolf == null);
        Assert.Equal(score + gc.pointsPerKill, ScoreHandler.getScore());
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<ParticleSystem>(), p => p.isPlaying && Vector2.Distance(p.transform.position, at) < 0.1f);
        Assert.Contains("sound: hitSound2", printed());
        // A point mirrored across the screen from the goat, at height 8 minus the goat's y; the
        // check below makes sure no collider is there, so the tap misses.
        Vector2 nothing = new Vector2(GameController.screenWidth - gc.currentPlayer.transform.position.x, 8 - gc.currentPlayer.transform.position.y);
        Assert.Null(Physics2D.OverlapCircle(nothing, 0.25f));
        tap(nothing);
        // A missed tap resets the streak to zero.
        Assert.Equal(0, ScoreHandler.getHitStreak());
        score = ScoreHandler.getScore();
        run("wait 2");
        // With the streak at zero, two seconds bring exactly 2 points.
        Assert.Equal(score + 2, ScoreHandler.getScore());
        run("press SkipWave");
        // SkipWave adds 100 on top, for 102 over the earlier score.
        Assert.Equal(score + 102, ScoreHandler.getScore());
    }

    [Fact]
    public void a_finished_wave_pays_milk_and_the_next_comes_with_more_wolves()
    {
        startGame();
        // defend's result for the first wave is kept, to compare with the second.
        int firstWave = defend(() => gc.milkGame);
        Assert.Equal("Day 1 Complete", gc.waveCompleteText.text);
        GameObject bottle = null;
        waitFor(() => (bottle = GameObject.FindGameObjectWithTag("Milk")) != null);
        // During milk time the goat stands within 0.2 of the screen centre.
        Assert.True(Vector2.Distance(gc.currentPlayer.transform.position, gc.centerScreen) <= 0.2f);
        // The bottle is tapped only once it has stopped moving.
        waitFor(() => bottle.GetComponent<Rigidbody2D>().velocity.SqrMagnitude() == 0);
        tap(bottle.transform.position);
        waitFor(() => bottle == null);
        // One tapped bottle pays 1.
        Assert.Equal(1, PlayerDataController.getInstance().getCurrency());
        // the wave-complete clip ends and the next wave starts by itself
        waitFor(() => gc.currentPlayer.anim.GetBool("WaveActive"));
        // the goat wanders again
        Vector3 centre = gc.currentPlayer.transform.position;
        run("wait 1.5");
        Assert.NotEqual(centre, gc.currentPlayer.transform.position);
        int secondWave = defend(() => gc.milkGame);
        Assert.True(secondWave > firstWave);
        Assert.Equal("Day 2 Complete", gc.waveCompleteText.text);
        waitFor(() => UnityEngine.Object.FindObjectsOfType<Milk>().Length == 3);
        // no bottle tapped: all of them fly to the counter and pay
        waitFor(() => !gc.anyMilkLeft);
        // Three untapped bottles take the total from 1 to 4.
        Assert.Equal(4, PlayerDataController.getInstance().getCurrency());
        // waveStart true starts the next wave at once.
        run("click GameController waveStart true");
        Assert.True(gc.currentPlayer.anim.GetBool("WaveActive"));
        waitFor(() => wolves.Length > 0, 5);
    }

    [Fact]
    public void a_wolf_entering_the_kill_zone_dies()
    {
        startGame();
        waitFor(() => wolves.Length == 1);
        Enemy wolf = wolves[0];
        int score = ScoreHandler.getScore();
        // A wolf moved to mid-screen at height 9 is in the kill zone; after one step it is gone
        // and gives no points.
        wolf.transform.position = new Vector3(GameController.screenWidth / 2, 9);
        Host.step();
        Assert.True(wolf == null);
        Assert.False(gc.waveManager.enemiesActuallyAlive);
        Assert.Equal(score, ScoreHandler.getScore());
    }

    [Fact]
    public void the_first_game_teaches_the_tap_on_the_first_wolf()
    {
        startGame(tutorialDone: false);
        // The tutorial first slows time below 0.5, then shows the panel; once paused, the time
        // scale is back at 1.
        waitFor(() => Time.timeScale < 0.5f);
        waitFor(() => gc.ninaPanel.activeSelf);
        Enemy wolf = wolves.Single();
        Assert.True(Pausable.paused);
        Assert.Equal(1, Time.timeScale);
        // The touch icon sits within 0.1 of the wolf.
        Assert.True(Vector2.Distance(wolf.transform.position, gc.touchIcon.transform.position) < 0.1f);
        run("wait 0.1");
        Vector3 held = wolf.transform.position;
        run("wait 1");
        // The paused wolf does not move over a whole second.
        Assert.Equal(held, wolf.transform.position);
        tap(wolf.transform.position);
        run("wait 0.1");
        Assert.False(gc.ninaPanel.activeSelf);
        Assert.False(Pausable.paused);
        Assert.True(PlayerDataController.getInstance().getTutoralDone());
        // a tap on a wolf that came during the tutorial ends it too, and the first wolf runs again
        Program.start();
        startGame(tutorialDone: false);
        waitFor(() => gc.ninaPanel.activeSelf);
        Enemy first = wolves.Single();
        waitFor(() => wolves.Length == 2, 5);
        Vector3 second = wolves.Single(w => w != first).transform.position;
        // The second wolf may still be off screen, so the tap clamps x to the screen width and y
        // to at least 0.
        tap(new Vector2(System.Math.Clamp(second.x, 0f, GameController.screenWidth), System.Math.Max(second.y, 0f)));
        held = first.transform.position;
        run("wait 0.5");
        Assert.False(Pausable.paused);
        // The first wolf moves again once the tutorial has ended.
        Assert.NotEqual(held, first.transform.position);
    }

    [Fact]
    public void pause_resume_background_and_home()
    {
        startGame();
        // The game is paused after one second; three paused seconds must change neither the goat's
        // position nor the score.
        run("wait 1", "click GameController pauseManager");
        Vector3 goat = gc.currentPlayer.transform.position;
        int score = ScoreHandler.getScore();
        run("wait 3");
        Assert.True(gc.pauseMenu.activeSelf);
        Assert.Equal(goat, gc.currentPlayer.transform.position);
        Assert.Equal(score, ScoreHandler.getScore());
        run("click GameController pauseManager", "wait 2");
        Assert.False(gc.pauseMenu.activeSelf);
        Assert.True(ScoreHandler.getScore() > score);
        run("background");
        // Going to the background pauses the game with time scale 0, and going home sets it back
        // to 1.
        Assert.True(gc.pausedGame);
        Assert.Equal(0, Time.timeScale);
        run("click GameController backToHome");
        Assert.Equal("Title", SceneController.getSceneController().getCurrentScene());
        Assert.Equal(1, Time.timeScale);
    }
}
