// Stand-in for the Google Mobile Ads plug-in: no network, a load succeeds at once, an ad is counted and printed.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public class BannerView
    {
        public static int loads;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => Console.WriteLine("banner ad loaded: " + ++loads);
    }

    public class InterstitialAd
    {
        public static int shown;
        private bool loaded;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// The ad loads at once here; the real plug-in loads asynchronously.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show() => Console.WriteLine("interstitial ad shown: " + ++shown);
    }
}
