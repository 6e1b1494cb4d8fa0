/*
 * Three gender values, with Unknown as the zero default, then Male and Female.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male    = 1,
        Female  = 2
    }
}
