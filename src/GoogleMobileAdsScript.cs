/*
 * Wraps AdMob. Awake stores this object in the static advertise, shows a banner and loads an
 * interstitial, so the unit ids must be set before Awake. ShowInterstitial does nothing until the
 * ad has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsScript : MonoBehaviour {

	public static GoogleMobileAdsScript advertise;

	public string bannerID = string.Empty;
	public string interstitialID = string.Empty;

	BannerView bannerView;
	InterstitialAd interstitial;

	void Awake () {
		advertise = this;
		bannerView = new BannerView (bannerID);
		bannerView.Show ();
		RequestInterstitial ();
	}

	public void RequestInterstitial () {
		interstitial = new InterstitialAd (interstitialID);
		interstitial.LoadAd ();
	}

	public void ShowInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	public void HideBanner () {
		bannerView.Hide ();
	}

}
