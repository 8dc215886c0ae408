// Stand-in for the Audience Network SDK: no network; callbacks come on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudienceNetwork {

	public class InterstitialAd {
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, InterstitialAdDidClose;
		public Action<string> InterstitialAdDidFailWithError;
		string placementId;
		AdCallbacks callbacks;

		public InterstitialAd (string placementId) {
			this.placementId = placementId;
		}

		public void Register (GameObject gameObject) {
			callbacks = gameObject.AddComponent<AdCallbacks> ();
		}

		public void LoadAd () {
			if (placementId == "") callbacks.pending.Add (() => InterstitialAdDidFailWithError ("no placement id"));
			else callbacks.pending.Add (InterstitialAdDidLoad);
		}

		public void Show () {
			Debug.Log ("Facebook interstitial shown: " + placementId);
			// Nobody watches it here, so it closes on the next frame.
			callbacks.pending.Add (InterstitialAdDidClose);
		}

		public void Dispose () {
			callbacks.pending.Clear ();
		}
	}

	public class AdCallbacks : MonoBehaviour {
		internal List<Action> pending = new List<Action> ();

		void Update () {
			var due = pending.ToArray ();
			pending.Clear ();
			foreach (var callback in due) callback ();
		}
	}
}
