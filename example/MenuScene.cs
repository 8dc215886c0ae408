// The start: does Unity's part, building the menu scene as its scene file would and playing it.
using UnityEngine;

public static class MenuScene {

	// Built inactive, so that inspector values are set before Awake, as a scene load does.
	public static ButtonController Build (int level, string placementId) {
		var adsManager = Add ("AdsManager", null, false);
		adsManager.AddComponent<FB_Placement_Game> ().FacebookInterstitialID_Game = placementId;

		var menu = Add ("Menu", null, false);
		menu.AddComponent<LevelLoader> ().level = level;
		menu.AddComponent<AppBrainSDK> ();
		var admob = menu.AddComponent<GoogleMobileAdsScript> ();
		admob.bannerID = "banner-unit";
		admob.interstitialID = "interstitial-unit";
		menu.AddComponent<SceneTransition> ().sceneName = "Game";
		var buttons = menu.AddComponent<ButtonController> ();
		buttons.worldScreen = Add ("WorldScreen", menu, false);
		buttons.worldScreen.AddComponent<SpriteRenderer> ();
		buttons.worldScreen.AddComponent<Background> ().backgrounds = new[] {
			new Sprite { name = "Background 1" }, new Sprite { name = "Background 2" }, new Sprite { name = "Background 3" }
		};
		// The inner call makes LoadingADDialogContainer, which is active under Menu. The canvas
		// inside it starts inactive, and GameObject.Find cannot see it until it is switched on.
		Add ("CanvasForADLoadingDialog", Add ("LoadingADDialogContainer", menu, true), false);
		Add ("BannerAds", menu, true).AddComponent<FacebookAdsBanner> ();

		// AdsManager wakes before Menu. The stub wakes components in the order they were added and
		// then active children, so WorldScreen and the dialog canvas stay asleep.
		adsManager.SetActive (true);
		menu.SetActive (true);
		return buttons;
	}

	static GameObject Add (string name, GameObject parent, bool active) {
		var obj = new GameObject (name) { activeSelf = active };
		obj.transform.parent = parent?.transform;
		return obj;
	}

	static void Main (string[] args) {
		// Level defaults to 1 and the placement to a fixed id; int.Parse throws on a non-numeric
		// first argument.
		var buttons = Build (args.Length > 0 ? int.Parse (args[0]) : 1, args.Length > 1 ? args[1] : "menu-placement");
		buttons.OpenWorldScreen ();
		Debug.Log ("Background: " + buttons.worldScreen.GetComponent<SpriteRenderer> ().sprite.name);
		buttons.onShareTouched ();
		buttons.onRateTouched ();
		buttons.onMoreAppsTouched ();
		buttons.onMoreGamesTouched ();

		// As a game scene's script would:
		var adsManager = FB_Placement_Game.fbAdsManager;
		adsManager.showPreAdLoadingDialog ();
		// showPreAdLoadingDialog must have switched the canvas on, since Find returns null for an
		// inactive object.
		var dialog = GameObject.Find ("CanvasForADLoadingDialog");
		while (dialog.activeSelf) {
			GameObject.RunFrame (0.25f);
			adsManager.UpdateForPreAdDialog ();
		}
		adsManager.showFBInterstitial_FallbackToAdmob ();
		adsManager.showFBInterstitial ();
		// Two frames are needed: the stub runs the close callback on the first and the next ad's
		// load on the second, so the following call has an ad again.
		GameObject.RunFrame (0.25f);
		GameObject.RunFrame (0.25f);
		adsManager.showFBInterstitial ();

		buttons.onPlayTouched ();
		buttons.BackToHomeScene ();
	}
}
