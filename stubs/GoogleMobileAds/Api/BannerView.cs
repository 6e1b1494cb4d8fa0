// Stand-in for the Google Mobile Ads plug-in, not the SDK: a banner that raises its events through
// AdListener and drives the stand-in ad network's banner client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class BannerView : AdListener
    {
        private readonly IGoogleMobileAdsBannerClient client;

        /// Creates a banner view with the specified ad unit, size and edge of the screen.
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new AdNetworkBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }
    }
}
