// Stand-in for the ad network's interstitial client: no network here, a shown ad is one line on
// the console.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = adUnitId != null;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // A shown ad is used up.
        public void ShowInterstitial()
        {
            Console.WriteLine("Interstitial ad " + adUnitId + " shown");
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            adUnitId = null;
            loaded = false;
        }
    }
}
