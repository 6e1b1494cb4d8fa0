using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client behind a banner view; position is AdPosition's Top or Bottom edge, and size
    /// comes from AdSize.
    /// </summary>
    interface IGoogleMobileAdsBannerClient
    {
        /// Creates a banner view with the specified AdUnit ID, AdSize and position on the screen.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// Loads an ad with the specified ad request.
        void LoadAd(AdRequest request);

        /// Shows the ad on the screen.
        void ShowBannerView();

        /// Hides the ad from the screen.
        void HideBannerView();

        /// Destroys the banner view.
        void DestroyBannerView();
    }
}
