// Stands in for Google's mobile ad SDK, which can't run here: no network; a created ad is loaded as soon as
// LoadAd is called, and showing prints what would show.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private string unit;
        private bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            unit = "banner " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at " + position;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            unit = "interstitial " + adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = unit != null;
            Console.WriteLine("ad: load " + unit);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Console.WriteLine("ad: show " + unit);
        }

        public void HideBannerView()
        {
            Console.WriteLine("ad: hide " + unit);
        }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad: show " + unit);
        }

        public void DestroyBannerView()
        {
            unit = null;
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            unit = null;
            loaded = false;
        }
    }
}
