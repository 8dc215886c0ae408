// Stand-in for the AdMob SDK: no network; its ads only log.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class BannerView {
		string adUnitId;

		public BannerView (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void Show () {
			Debug.Log ("AdMob banner shown: " + adUnitId);
		}

		public void Hide () {
			Debug.Log ("AdMob banner hidden");
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd () {
			Debug.Log ("AdMob interstitial loading: " + adUnitId);
			// Loaded at once here, unlike AdMob, which loads over the network and reports later.
			loaded = adUnitId != "";
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Debug.Log ("AdMob interstitial shown: " + adUnitId);
		}
	}
}
