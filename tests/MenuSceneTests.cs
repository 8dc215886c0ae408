/*
 * Builds the menu scene on the stub engine for each test and checks what the scene writes to the
 * console. The constructor first resets the static scene: it destroys the kept ads manager and
 * unloads every root. It then sends Console output to a fresh log before building, so each log
 * starts with the scene's own wake-up lines. Tests advance frames by hand, which decides when the
 * stub's ad callbacks run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: the stand-in's scene is static.
public class MenuSceneTests {
	StringWriter log = new StringWriter ();
	ButtonController buttons;
	FB_Placement_Game adsManager;

	public MenuSceneTests () {
		// LoadScene spares kept objects, so a manager kept by an earlier test is destroyed here by
		// hand.
		if (FB_Placement_Game.fbAdsManager != null) MonoBehaviour.Destroy (FB_Placement_Game.fbAdsManager.gameObject);
		FB_Placement_Game.fbAdsManager = null;
		SceneManager.LoadScene ("Empty");
		Console.SetOut (log);
		buttons = MenuScene.Build (1, "placement");
		adsManager = FB_Placement_Game.fbAdsManager;
	}

	string[] Lines () {
		// Every logged line ends in a newline, so the last element is empty and [^2] is the newest
		// line.
		return log.ToString ().Split (Environment.NewLine);
	}

	[Fact]
	public void StartInitialisesAppBrainAndMoreGamesShowsItsInterstitial () {
		buttons.onMoreGamesTouched ();
		Assert.Equal (new[] { "AppBrainSDK init!!", "AppBrain interstitial shown" }, Lines ().Where (line => line.StartsWith ("AppBrain")));
	}

	[Theory]
	[InlineData (60, "Background 1")]
	[InlineData (61, "Background 2")]
	public void WorldScreenShowsTheBackgroundOfTheLevelsBand (int level, string background) {
		LevelLoader.instance.level = level;
		buttons.OpenWorldScreen ();
		Assert.Equal (background, buttons.worldScreen.GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void PlayLoadsTheSceneThatTheTransitionNames () {
		buttons.onPlayTouched ();
		Assert.Contains ("LoadScene " + buttons.GetComponent<SceneTransition> ().sceneName + ",", log.ToString ());
	}

	[Fact]
	public void ShareStartsTheIntentThroughTheChooser () {
		buttons.onShareTouched ();
		foreach (var call in new[] { "(ACTION_SEND)", "(EXTRA_TEXT, ", "(EXTRA_SUBJECT, ", "(text/plain)", "Share Via)", "currentActivity.startActivity(" })
			Assert.Contains (call, log.ToString ());
	}

	[Fact]
	public void RateAndMoreAppsOpenTwoStorePages () {
		buttons.onRateTouched ();
		buttons.onMoreAppsTouched ();
		Assert.Equal (2, Lines ().Where (line => line.StartsWith ("OpenURL market://details?id=")).Distinct ().Count ());
	}

	[Fact]
	public void HomeKeepsOnlyTheFirstAdsManager () {
		buttons.BackToHomeScene ();
		Assert.Equal ("LoadScene Splash, kept: AdsManager", Lines ()[^2]);
		MenuScene.Build (1, "placement");
		MonoBehaviour.Destroy (adsManager.gameObject);
		// The first manager is gone, so a null here means the manager that the second Build added
		// did not stay active.
		Assert.Null (GameObject.Find ("AdsManager"));
	}

	[Fact]
	public void FacebookInterstitialIsShownOnceAndLoadedAgainAfterItCloses () {
		GameObject.RunFrame (0.5f);
		adsManager.showFBInterstitial ();
		Assert.False (adsManager.isFBInterstitialLoaded);
		adsManager.showFBInterstitial ();
		Assert.Equal ("FB_Placement_Game DID _NOT_ have fb-interstitial", Lines ()[^2]);
		Assert.Single (Lines (), line => line.StartsWith ("Facebook interstitial shown"));
		// Callbacks queued during an Update wait for the next one, so the close arrives on the
		// first frame and the new ad's load on the second.
		GameObject.RunFrame (0.5f);
		GameObject.RunFrame (0.5f);
		Assert.True (adsManager.isFBInterstitialLoaded);
	}

	[Fact]
	public void FallbackShowsAdMobOnlyWithoutAFacebookAd () {
		GameObject.RunFrame (0.5f);
		adsManager.showFBInterstitial_FallbackToAdmob ();
		adsManager.showFBInterstitial_FallbackToAdmob ();
		// The first call shows the loaded Facebook ad; the second finds none, shows AdMob and then
		// loads AdMob's next ad.
		var ads = Lines ().SkipWhile (line => !line.EndsWith ("FallbackToAdmob() called")).Where (line => line.Contains (" interstitial "));
		Assert.Equal (new[] { "Facebook interstitial shown: placement", "AdMob interstitial shown: interstitial-unit", "AdMob interstitial loading: interstitial-unit" }, ads);
	}

	[Fact]
	public void PreAdDialogShowsOneAdOnceTwoSecondsHavePassed () {
		adsManager.showPreAdLoadingDialog ();
		Assert.Null (GameObject.Find ("BannerAds"));
		Assert.Equal ("AdMob banner hidden", Lines ()[^2]);
		// Each frame adds 0.5 s: the canvas is still active at checks 0 to 3 and gone from check 4
		// on, after 2 s, when exactly one Facebook ad has been shown.
		for (int frame = 0; frame < 6; frame++) {
			Assert.Equal (frame < 4, GameObject.Find ("CanvasForADLoadingDialog") != null);
			Assert.Equal (frame < 4 ? 0 : 1, Lines ().Count (line => line.StartsWith ("Facebook interstitial shown")));
			GameObject.RunFrame (0.5f);
			adsManager.UpdateForPreAdDialog ();
		}
	}
}
