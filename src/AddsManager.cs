/*
 * Creates and loads an interstitial ad in Start, then shows it on request only if the client
 * reports it loaded; ShowCBInterstial before Start finds no client.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AddsManager : MonoBehaviour {

	string InterstitialAdUnitId = "interstitial";
	IGoogleMobileAdsInterstitialClient interstitial;
	// Use this for initialization
	void Start () {
		interstitial = new InterstitialClient();
		interstitial.CreateInterstitialAd(InterstitialAdUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	public void ShowCBInterstial()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.ShowInterstitial();
		}
	}
}
