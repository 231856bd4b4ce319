// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service, only a plain record of the
// banner requests and interstitials the scripts ask for. A requested interstitial loads at once.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public static int requests;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => requests++;
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        public static int requests, shows;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            requests++;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;
        public void Show() => shows++;
        public void Destroy() { }
    }
}
