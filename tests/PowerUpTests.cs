/*
 * Each test buys one store item with exactly its price, starts a game and defends against wolves
 * until the item's paired power-up shows up. It then taps the power-up and checks its effect on
 * the goat, the wolves, the score or a screen overlay. appeared is the shared setup and also
 * checks that the power-up matches the item. Timings are checked with waitFor and wait commands
 * against the durations the tests expect, such as three seconds on screen and an eight-second
 * freeze.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests : Play
{
    /// <summary>
    /// owns just the named store item, starts a game and holds the wolves off until its
    /// power-up appears
    /// </summary>
    private static PowerUp appeared(string itemName)
    {
        // The item asset is loaded by name from the Items resources folder.
        Item item = (Item)Resources.Load("Items/" + itemName);
        // Currency equal to the price is added first, so the purchase succeeds and the balance
        // ends where it began.
        PlayerDataController.getInstance().addCurrency(item.price);
        PlayerDataController.getInstance().purchaseItem(item);
        startGame();
        PowerUp powerUp = null;
        // The predicate stores the first power-up it finds as a side effect, so powerUp holds it
        // once defend returns.
        defend(() => (powerUp = UnityEngine.Object.FindObjectsOfType<PowerUp>().FirstOrDefault()) != null, 12);
        Assert.Equal(item.pairedPowerUp.tag, powerUp.tag);
        return powerUp;
    }

    [Fact]
    public void a_bought_power_up_appears_during_a_wave_and_vanishes_after_three_seconds()
    {
        PowerUp powerUp = appeared("Shield");
        // waitFor's result is read as the seconds until the power-up is gone, which must be three
        // within a tenth.
        Assert.InRange(waitFor(() => powerUp == null, 4), 2.9f, 3.1f);
    }

    [Fact]
    public void a_shield_takes_one_catch()
    {
        // Tapping the power-up's position collects it.
        tap(appeared("Shield").transform.position);
        Assert.True(gc.currentPlayer.getShielded());
        Assert.Contains("sound: shield", printed());
        // The shield must be spent by a catch without the game being failed.
        waitFor(() => !gc.currentPlayer.getShielded(), 120);
        Assert.False(gc.failed);
        run("wait 0.1");
        // A tenth of a second later, no wolf may still be within 0.7 units of the goat.
        Assert.DoesNotContain(wolves, w => Vector2.Distance(w.transform.position, gc.currentPlayer.transform.position) < 0.7f);
    }

    [Fact]
    public void freeze_stops_the_wolves_and_the_goat_for_eight_seconds()
    {
        tap(appeared("Freeze").transform.position);
        Assert.True(gc.freezeScreen.activeSelf);
        Vector3 goat = gc.currentPlayer.transform.position;
        // Every wolf's position and the wolf count are recorded, to compare after seven frozen
        // seconds.
        var held = wolves.ToDictionary(w => w, w => w.transform.position);
        int count = wolves.Length;
        run("wait 7");
        Assert.Equal(goat, gc.currentPlayer.transform.position);
        Assert.All(held, w => Assert.Equal(w.Value, w.Key.transform.position));
        Assert.Equal(count, wolves.Length);
        // At 8.1 seconds the overlay is gone and the music pitch is back to 1.
        run("wait 1.1");
        Assert.False(gc.freezeScreen.activeSelf);
        Assert.Equal(1, gc.audioSource.pitch);
    }

    [Fact]
    public void a_game_left_during_a_freeze_leaves_the_next_game_its_wolves_and_points()
    {
        tap(appeared("Freeze").transform.position);
        // The game is left through the pause menu during the freeze and a new one is started; five
        // seconds in, it must have wolves and a score above zero.
        run("click GameController pauseManager", "click GameController backToHome", "click Buttons targScene Game", "wait 5");
        Assert.NotEmpty(wolves);
        Assert.True(ScoreHandler.getScore() > 0);
    }

    [Fact]
    public void double_score_doubles_a_kill()
    {
        tap(appeared("Double").transform.position);
        Assert.True(gc.moneyScreen.activeSelf);
        Enemy wolf = null;
        // The wolf must be at positive x and y before it is tapped.
        waitFor(() => (wolf = wolves.FirstOrDefault()) != null && wolf.transform.position.x > 0 && wolf.transform.position.y > 0);
        int score = ScoreHandler.getScore();
        tap(wolf.transform.position);
        // a second's point may fall in the same frame, doubled too
        Assert.InRange(ScoreHandler.getScore() - score, 2 * gc.pointsPerKill, 2 * gc.pointsPerKill + 2);
        run("wait 4");
        Assert.False(gc.moneyScreen.activeSelf);
    }

    [Fact]
    public void nuke_screams_fills_the_rainbow_and_kills_every_wolf()
    {
        PowerUp nuke = appeared("Nuke");
        waitFor(() => wolves.Length >= 1);
        // Output up to here is read before the tap, so the scream found next comes from the nuke.
        printed();
        tap(nuke.transform.position);
        Assert.True(gc.currentPlayer.anim.GetBool("Scream"));
        Assert.Contains("sound: goatCapturedScream", printed());
        waitFor(() => gc.rainbow.GetComponent<UnityEngine.UI.Image>().fillAmount >= 1, 5);
        Assert.True(gc.currentPlayer.rainbow);
        // One more step after the rainbow fills lets the kills take effect.
        Host.step();
        Assert.Empty(wolves);
    }

    [Fact]
    public void a_nuke_that_kills_the_last_wolf_of_a_wave_leaves_the_next_wave_its_points_by_the_second()
    {
        // with this seed the nuke comes after the wave's second wolf, so its scream waits for the last
        UnityEngine.Random.InitState(8);
        tap(appeared("Nuke").transform.position);
        waitFor(() => gc.milkGame);
        waitFor(() => gc.currentPlayer.anim.GetBool("WaveActive"));
        // Once the next wave is active the power-up flag must be cleared, and points must keep
        // coming by the second.
        Assert.False(GameController.usingPowerUp);
        int score = ScoreHandler.getScore();
        run("wait 2");
        Assert.True(ScoreHandler.getScore() > score);
    }

    [Fact]
    public void wolves_chase_the_decoy_until_it_explodes()
    {
        tap(appeared("Decoy").transform.position);
        // Exactly one decoy exists after the tap.
        milkBoomer decoy = UnityEngine.Object.FindObjectsOfType<milkBoomer>().Single();
        Host.step();
        // After one step wolves target the decoy; once it has exploded and is destroyed, the
        // target goes back to the goat.
        Assert.Equal(decoy.transform, Enemy.targ);
        waitFor(() => decoy.GetComponent<Animator>().GetBool("boom"), 3);
        waitFor(() => decoy == null, 1);
        Assert.Equal(gc.currentPlayer.transform, Enemy.targ);
    }
}
