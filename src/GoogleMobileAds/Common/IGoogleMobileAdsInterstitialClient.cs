using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client behind an interstitial; IsLoaded lets callers avoid showing before an ad has
    /// arrived.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {
        /// Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        /// Loads an interstitial ad with the specified ad request.
        void LoadAd(AdRequest request);

        /// Returns a bool indicating if the ad is loaded.
        bool IsLoaded();

        /// Shows the interstitial ad.
        void ShowInterstitial();

        /// Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
