/*
 * Drives the menu scenes through text commands given to run, reading the current scene from the
 * scene controller and the sounds from printed output. The tests check navigation and music
 * between scenes, the store's purchase rules against the player's currency, and the music setting.
 * That setting must survive a restart through Program.start. Each test starts on the title with
 * the menu song playing and a balance of zero, which the store test's arithmetic relies on.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Read fresh on every access, so each assertion sees the scene left by the run commands just
    /// before it.
    /// </summary>
    private static string scene
    {
        get { return SceneController.getSceneController().getCurrentScene(); }
    }

    [Fact]
    public void the_title_loads_music_and_data_signs_in_and_its_buttons_reach_each_scene()
    {
        // The menu song is expected before any command is run, because every test begins on the
        // title.
        Assert.Contains("sound: menuSong", printed());
        Assert.True(PlayGamesScript.isSignedIn);
        run("click Buttons targScene Store");
        Assert.Equal("Store", scene);
        Assert.Contains("sound: shopSong", printed());
        // Here the scene is given as 3 rather than a name, and the check below expects it to land
        // on Settings.
        run("click Buttons targScene Title", "click Buttons targScene 3");
        Assert.Equal("Settings", scene);
        run("click Buttons targScene Instructions");
        Assert.Equal("Instructions", scene);
        run("click Buttons targScene Title");
        Assert.Contains("sound: menuSong", printed());
        run("click Buttons nextScene");
        Assert.Equal("Game", scene);
        // Entering the game scene must leave no current sound buddy.
        Assert.True(SoundBuddy.currentBuddy == null);
    }

    [Fact]
    public void the_store_lists_items_and_sells_only_what_the_player_can_afford()
    {
        run("click Buttons targScene Store");
        ItemTemplate[] templates = Object.FindObjectsOfType<ItemTemplate>();
        // Five templates are listed; the first costs 10 and is not owned yet, so its unlocked
        // label is hidden.
        Assert.Equal(5, templates.Length);
        Assert.Equal("10", templates[0].price.text);
        Assert.False(templates[0].unlockedText.gameObject.activeSelf);
        run("click ItemTemplate(Clone)#1 itemClicked");
        ClickedItemController clicked = Object.FindObjectsOfType<ClickedItemController>().Single();
        Assert.Equal("10g", clicked.price.text);
        // With the starting balance below 10, the confirm button stays hidden and Back only closes
        // the popup.
        Assert.False(clicked.yesButton.activeSelf);
        run("press Back");
        Assert.False(clicked.gameObject.activeSelf);
        // a price equal to the balance is affordable
        PlayerDataController.getInstance().addCurrency(10);
        run("click ItemTemplate(Clone)#1 itemClicked");
        Assert.True(clicked.yesButton.activeSelf);
        run("click ClickedItem purchaseItem");
        Assert.False(clicked.gameObject.activeSelf);
        // The balance goes from 10 to exactly 0 and the store's label follows, so the price was
        // taken once.
        Assert.Equal(0, PlayerDataController.getInstance().getCurrency());
        Assert.Equal("0", Object.FindObjectsOfType<StoreController>().Single().currencyText.text);
        Assert.True(PlayerDataController.getInstance().ownsItem(templates[0].item));
        Assert.True(templates[0].unlockedText.gameObject.activeSelf);
        Assert.False(templates[0].price.gameObject.activeSelf);
        // An owned item opens no purchase popup at all.
        run("click ItemTemplate(Clone)#1 itemClicked");
        Assert.False(clicked.gameObject.activeSelf);
        // unSetItem on the second item closes the popup and charges nothing; the balance stays 0.
        run("click ItemTemplate(Clone)#2 itemClicked", "click ClickedItem unSetItem");
        Assert.False(clicked.gameObject.activeSelf);
        Assert.Equal(0, PlayerDataController.getInstance().getCurrency());
    }

    [Fact]
    public void the_music_toggle_mutes_and_is_remembered()
    {
        // the toggle's new state is applied, not flipped
        run("click Buttons targScene Settings", "click Settings settingChanged true");
        // true gives full volume 1 and false gives 0.
        Assert.Equal(1, AudioListener.volume);
        run("click Settings settingChanged false");
        Assert.Equal(0, AudioListener.volume);
        // Leaving and re-entering Settings rebuilds the toggle, which must then show the saved off
        // state with its musicOff sprite.
        run("click Buttons targScene Title", "click Buttons targScene Settings");
        Toggle toggle = Object.FindObjectsOfType<Toggle>().Single();
        Assert.False(toggle.isOn);
        Assert.Equal("musicOff", toggle.graphic.GetComponent<Image>().sprite.name);
        // After a restart the volume is still muted, read back from saved player data.
        Program.start();
        Assert.Equal(0, AudioListener.volume);
        run("click Buttons targScene Settings", "click Settings settingChanged true");
        Assert.Equal(1, AudioListener.volume);
        run("click Settings openPrivacyPolicy");
        // The privacy policy is reported as an open URL line whose path ends in /privacy-policy.
        Assert.Matches(@"open URL: \S+/privacy-policy\r?\n", printed());
    }
}
