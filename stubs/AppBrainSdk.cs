// Stand-in for the AppBrain SDK: no network; its interstitial only logs.
using System;
using UnityEngine;

namespace AppBrainSdk {

	public class AppBrain {
		static AppBrain ads;

		public static void Init () {
			ads = new AppBrain ();
		}

		public static AppBrain GetAds () {
			if (ads == null) throw new InvalidOperationException ("AppBrain is not initialised");
			return ads;
		}

		public void ShowInterstitial (bool option) {
			Debug.Log ("AppBrain interstitial shown");
		}
	}
}
