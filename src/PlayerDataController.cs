using System.Linq;
using UnityEngine;

/// <summary>
/// The player's saved data: currency, purchases, tutorial, games played, rating and best results.
/// All of it is kept in PlayerPrefs, so it lasts from one run to the next.
/// </summary>
public class PlayerDataController
{
    private static PlayerDataController instance;

    public static PlayerDataController getInstance()
    {
        if (instance == null)
        {
            instance = new PlayerDataController();
        }
        return instance;
    }

    /// <summary>
    /// apply the saved settings at start - the music choice reaches SettingsData and the volume
    /// </summary>
    public void load()
    {
        bool music = PlayerPrefs.GetInt("MusicToggle", 1) > 0;
        SettingsData.getInstance().setParam("MusicToggle", music.ToString());
        AudioListener.volume = music ? 1 : 0;
    }

    public int getCurrency()
    {
        return PlayerPrefs.GetInt("Currency");
    }

    public void addCurrency(int amount)
    {
        PlayerPrefs.SetInt("Currency", getCurrency() + amount);
    }

    public string getFormattedCurrencyString()
    {
        return string.Format("{0:n0}", getCurrency());
    }

    public bool ownsItem(Item item)
    {
        return PlayerPrefs.GetInt("Owned" + item.itemName) == 1;
    }

    /// <summary>
    /// spend the price and own the item
    /// </summary>
    /// <param name="item"></param>
    public void purchaseItem(Item item)
    {
        addCurrency(-item.price);
        PlayerPrefs.SetInt("Owned" + item.itemName, 1);
    }

    /// <summary>
    /// the powerUps paired with the store items the player owns
    /// </summary>
    /// <returns></returns>
    public PowerUp[] getPurchasedPowerUps()
    {
        return Resources.LoadAll<Item>("Items").Where(ownsItem).Select(item => item.pairedPowerUp).ToArray();
    }

    public bool getTutoralDone()
    {
        return PlayerPrefs.GetInt("TutorialDone") == 1;
    }

    public void setTutoralDone(bool done)
    {
        PlayerPrefs.SetInt("TutorialDone", done ? 1 : 0);
    }

    public void addGamesPlayed()
    {
        PlayerPrefs.SetInt("GamesPlayed", getGamesPlayed() + 1);
    }

    public int getGamesPlayed()
    {
        return PlayerPrefs.GetInt("GamesPlayed");
    }

    public bool getDidRate()
    {
        return PlayerPrefs.GetInt("DidRate") == 1;
    }

    public void setDidRate(bool rated)
    {
        PlayerPrefs.SetInt("DidRate", rated ? 1 : 0);
    }

    /// <summary>
    /// count one more wave finished, over all games
    /// </summary>
    public void addToWaves()
    {
        PlayerPrefs.SetInt("Waves", PlayerPrefs.GetInt("Waves") + 1);
    }

    /// <summary>
    /// keep the best score and wave of all games and report them to the leaderboards
    /// </summary>
    public void setHighestScore()
    {
        int score = System.Math.Max(ScoreHandler.getScore(), PlayerPrefs.GetInt("HighestScore"));
        int wave = System.Math.Max(ScoreHandler.getWave(), PlayerPrefs.GetInt("HighestWave"));
        PlayerPrefs.SetInt("HighestScore", score);
        PlayerPrefs.SetInt("HighestWave", wave);
        PlayGamesScript.setHighScore(score);
        PlayGamesScript.setHighestWaveAchieved(wave);
    }
}
