// Stand-in for the Google Mobile Ads plug-in, not the SDK: the banner sizes the game asks for.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        /// A banner as wide as the screen.
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
