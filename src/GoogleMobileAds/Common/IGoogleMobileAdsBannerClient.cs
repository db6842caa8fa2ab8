using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform banner operations behind one interface.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a BannerView and loads ad described by adRequest.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
