// Stand-in for the Google Mobile Ads SDK's request and size types: nothing of them is called.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }
}
