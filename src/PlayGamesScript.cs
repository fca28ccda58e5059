using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

/// <summary>
/// Lives on one object kept across scene loads; the score methods are static so any scene can call
/// them without a reference to it.
/// </summary>
public class PlayGamesScript : MonoBehaviour {

	public static bool isSignedIn = false;

	// Use this for initialization
	private void Start () {
		// Without this the object is destroyed on the next scene load.
		DontDestroyOnLoad(gameObject);

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		// Must run before Activate, which makes Social calls route to Play Games.
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();

		SignIn();
	}

	private static void SignIn() {
		Social.localUser.Authenticate((bool success) => {
			// A failed attempt leaves this false, so scores are silently skipped until a later
			// sign-in succeeds.
			isSignedIn = success;
		});
	}

	//Updates the stored highscore for the current signed-in user
	public static void setHighScore(int score) {
		if (!isSignedIn) {
			return;
		}

		Social.ReportScore(score, "YOUR_HIGHSCORE_LEADERBOARD_ID", (bool success) => {});
	}

	//Updates the stored highest wave for the current signed-in user
	public static void setHighestWaveAchieved(int wave) {
		if (!isSignedIn) {
			return;
		}

		Social.ReportScore(wave, "YOUR_HIGHEST_WAVE_LEADERBOARD_ID", (bool success) => {});
	}

	//Displays the GPGS leaderboard UI
	public static void showLeaderboardUI() {
		if (isSignedIn) {
			Social.ShowLeaderboardUI();
		}
		else {
			// Not signed in: retries sign-in instead; the player must open the leaderboard again
			// afterwards.
			SignIn();
		}
	}
}
