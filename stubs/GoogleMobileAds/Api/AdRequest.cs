// Stand-in for the Google Mobile Ads plug-in, not the SDK: an ad request, always a plain one here.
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
}
