/*
 * Keeps one persistent instance that loads a Facebook Audience Network interstitial on Awake,
 * tracks whether one is ready, and reloads after each close. showPreAdLoadingDialog shows a
 * loading canvas, removes both banners and starts a timer. UpdateForPreAdDialog then hides the
 * canvas after two seconds and shows the Facebook ad, or falls back to the AdMob interstitial. The
 * static fbAdsManager lets other scripts reach the kept instance.
 */
using UnityEngine;
using AudienceNetwork;

public class FB_Placement_Game : MonoBehaviour
{
    /// <summary>
    /// Read once in Awake to create the ad, so it must be set in the inspector before the object
    /// wakes.
    /// </summary>
    public string FacebookInterstitialID_Game = string.Empty;

    private InterstitialAd interstitialAd_Instance;

	/// <summary>
	/// Set by the load callback and cleared on failure and after each show, so each loaded ad is
	/// shown at most once.
	/// </summary>
	public bool isFBInterstitialLoaded = false;

	private bool isShowBannerAtMenuScene = false;
	private bool shouldShowPreAdLoadingDialog = false;
	private float shouldShowPreAdLoadingDialogTimer = 0.0f;
	/// <summary>
	/// Seconds the loading dialog stays up. At 60 fps that is about 120 calls to
	/// UpdateForPreAdDialog.
	/// </summary>
	private float shouldShowPreAdLoadingDialogTimerGoal = 2.0f;

	public static FB_Placement_Game fbAdsManager=null;

	public void showPreAdLoadingDialog() {
		Debug.Log ("FB_Placement_Game showPreAdLoadingDialog() called");

		// GameObject.Find only returns active objects, so the container must be active.
		// transform.Find also reaches the canvas while that canvas is inactive.
		GameObject container = GameObject.Find ("LoadingADDialogContainer");
		container.transform.Find ("CanvasForADLoadingDialog").gameObject.SetActive (true);

		shouldShowPreAdLoadingDialog = true;
		shouldShowPreAdLoadingDialogTimer = 0.0f;

		//Hide & Destroy Banner
		FacebookAdsBanner banner = GameObject.Find("BannerAds").GetComponent<FacebookAdsBanner>();
		// Needs an object named BannerAds with a FacebookAdsBanner component, and removes the
		// whole object rather than hiding it.
		Destroy (banner.gameObject);

		GoogleMobileAdsScript.advertise.HideBanner ();
	}

	/// <summary>
	/// Adds Time.deltaTime on each call, so it must run every frame for the two-second timer to
	/// advance.
	/// </summary>
	public void UpdateForPreAdDialog() {
		if (shouldShowPreAdLoadingDialog) {
			shouldShowPreAdLoadingDialogTimer += Time.deltaTime;
			if (shouldShowPreAdLoadingDialogTimer >= shouldShowPreAdLoadingDialogTimerGoal) {
				GameObject container = GameObject.Find ("LoadingADDialogContainer");
				container.transform.Find ("CanvasForADLoadingDialog").gameObject.SetActive (false);

				// The flag is cleared before the ad call, so the ad is attempted once per dialog.
				shouldShowPreAdLoadingDialog = false;
				showFBInterstitial_FallbackToAdmob ();
			}
		}
	}

    private void Awake() 
    {
		Debug.Log("FB_Placement_Game Awake called");
		// The first instance survives scene loads. Later copies destroy their own GameObject.
		if (fbAdsManager == null) {

			//DontDestroy
			DontDestroyOnLoad (this.gameObject);
			fbAdsManager = this;

		}
		else if (fbAdsManager != this) {
			Destroy(gameObject);
		}

        this.interstitialAd_Instance = new InterstitialAd(FacebookInterstitialID_Game);

		this.interstitialAd_Instance.Register (this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
		this.interstitialAd_Instance.InterstitialAdDidLoad = delegate () {
			this.isFBInterstitialLoaded = true;
		};

        this.interstitialAd_Instance.InterstitialAdDidFailWithError = delegate (string error) {
			Debug.Log("FB_Placement_Game Interstitial ad failed to load with error: " + error);
			this.isFBInterstitialLoaded = false;
        };
        this.interstitialAd_Instance.InterstitialAdWillLogImpression = delegate () {
        };
        this.interstitialAd_Instance.InterstitialAdDidClick = delegate () {
        };

		// Starts a new load after each close; InterstitialAdDidLoad then sets the ready flag
		// again.
		this.interstitialAd_Instance.InterstitialAdDidClose = delegate () {
			this.interstitialAd_Instance.LoadAd();
		};

		//auto load FB interstitial
		this.interstitialAd_Instance.LoadAd( );
    }

    public void showFBInterstitial()
    {
		Debug.Log ("FB_Placement_Game showFBInterstitial() called");

        // Unlike the fallback variant below, nothing is shown when no Facebook ad is ready.
        if (this.isFBInterstitialLoaded)
        {
			Debug.Log ("FB_Placement_Game DID have fb-interstitial");
			this.interstitialAd_Instance.Show();
			this.isFBInterstitialLoaded = false;
        }
        else
        {
			Debug.Log ("FB_Placement_Game DID _NOT_ have fb-interstitial");
        }
    }

	public void showFBInterstitial_FallbackToAdmob()
	{
		Debug.Log ("FB_Placement_Game showFBInterstitial_FallbackToAdmob() called");

		if (this.isFBInterstitialLoaded)
		{
			Debug.Log ("FB_Placement_Game DID have fb-interstitial");
			this.interstitialAd_Instance.Show();
			this.isFBInterstitialLoaded = false;
		}
		else
		{
			Debug.Log ("FB_Placement_Game DID _NOT_ have fb-interstitial -> Fallback to Admob");

			//Admob when no FB InterstitialAd
			GoogleMobileAdsScript.advertise.ShowInterstitial ();
			// Requests a new AdMob interstitial right after showing one, so a later fallback has
			// an ad ready.
			GoogleMobileAdsScript.advertise.RequestInterstitial ();
		}
	}

    private void OnDestroy()
    {
        if (interstitialAd_Instance != null)
        {
            // Releases the ad when this object is destroyed, including duplicates removed in
            // Awake.
            this.interstitialAd_Instance.Dispose();
        }
    }
      
}
