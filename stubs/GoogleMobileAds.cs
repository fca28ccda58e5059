// Stand-in for the Mobile Ads plug-in: loading marks an ad loaded, showing a loaded ad writes one
// line to standard output. The two event types are ones the game's plug-in files only name.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        private string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// An interstitial shows once; it must be loaded again for the next time.
        /// </summary>
        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("ad: interstitial " + adUnitId);
                loaded = false;
            }
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        /// <summary>
        /// The game only loads the rewarded video, so there is nothing to keep.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
