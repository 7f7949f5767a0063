/*
 * Internal contract for a platform banner client: create a banner for an ad unit at a screen
 * position, load a request, then show, hide or destroy it.
 */
using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    #region Banner Client Interface
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
    #endregion
}
