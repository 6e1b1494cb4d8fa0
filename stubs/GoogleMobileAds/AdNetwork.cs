// Stand-in for the Google ad network, not the service: each load succeeds at once, and showing, hiding and
// destroying an ad print one line each, as there is no screen to show it on.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class AdNetworkBannerClient : IGoogleMobileAdsBannerClient
    {
        private readonly IAdListener listener;
        private string description;

        public AdNetworkBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            description = adSize + " banner " + adUnitId + " at the " + position;
        }

        public void LoadAd(AdRequest request)
        {
            // The request is never read, and AdLoaded is raised inside this call before it
            // returns, whereas the real SDK loads in the background and may report a failure.
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
            Debug.Log("[ad] shown: " + description);
        }

        public void HideBannerView()
        {
            Debug.Log("[ad] hidden: " + description);
        }

        public void DestroyBannerView()
        {
            Debug.Log("[ad] destroyed: " + description);
        }
    }

    internal class AdNetworkInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private string description;
        private bool loaded;

        public AdNetworkInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            description = "interstitial " + adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Debug.Log("[ad] shown: " + description);
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Debug.Log("[ad] destroyed: " + description);
        }
    }
}
