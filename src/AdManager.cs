using GoogleMobileAds.Api;

/// <summary>
/// Requests and shows the game's ads.
/// </summary>
public class AdManager
{
    public static readonly AdManager INSTANCE = new AdManager();
    private const string interstitialId = "YOUR_AD_UNIT_ID";    //unit of the game over interstitial
    private const string rewardedVideoId = "YOUR_REWARDED_VIDEO_ID";
    private InterstitialAd interstitial;                        //the interstitial loaded last

    public void requestRewardedVideo()
    {
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), rewardedVideoId);
    }

    public void requestInterstitialAd()
    {
        loadInterstitial(interstitialId);
    }

    /// <summary>
    /// show the interstitial - one not loaded in advance is requested first
    /// </summary>
    /// <param name="adUnitId"></param>
    public void showAd(string adUnitId)
    {
        if (interstitial == null || !interstitial.IsLoaded())
        {
            loadInterstitial(adUnitId);
        }
        interstitial.Show();
    }

    private void loadInterstitial(string adUnitId)
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
