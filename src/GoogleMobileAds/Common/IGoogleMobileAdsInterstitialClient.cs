/*
 * Internal contract for a platform interstitial client: create it for an ad unit, load a request,
 * check whether it is loaded, show it and destroy it.
 */
using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    #region Interstitial Client Interface
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
    #endregion
}
