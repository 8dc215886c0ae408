/*
 * Routes menu button presses to their actions. Play runs the SceneTransition on the same object.
 * Share builds an Android send intent and opens a chooser. Rate and more-apps open store pages,
 * more-games shows an AppBrain interstitial, and the last two handlers open the world screen or
 * load the Splash scene. Share uses Android Java classes, so it only works in an Android player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}	

	/// <summary>
	/// Needs a SceneTransition component on this same GameObject, because GetComponent returns null
	/// otherwise and the call then throws.
	/// </summary>
	public void onPlayTouched(){
		GetComponent<SceneTransition>().PerformTransition();
	}

	//Share

	string shareText = "Play with me the new Birds Town game!";
	string gameLink = "Download the game on play store at: https://play.google.com/store/apps/details?id=birds.town.matchthree";
	string subject = "Birds Town: Match 3!";

	/// <summary>
	/// Builds an ACTION_SEND intent of type text/plain, puts the share text followed directly by
	/// the link in EXTRA_TEXT and the subject in EXTRA_SUBJECT, then wraps it in a chooser and
	/// starts it.
	/// </summary>
	public void onShareTouched(){
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		// startActivity must be called on an Activity, so the running one is read from
		// UnityPlayer's static currentActivity field.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call("startActivity", jChooser);

	}

	//Rate & More Apps

	string urlRate = "market://details?id=" + "birds.town.matchthree";
	string urlDeveloperPageStore_MoreApp = "market://details?id=" + "com.melderex.birdbubbleshooterhd";

	public void onRateTouched(){
		Application.OpenURL(urlRate);
	}

	public void onMoreAppsTouched(){
		Application.OpenURL (urlDeveloperPageStore_MoreApp);
	}

	public void onMoreGamesTouched(){
		// Relies on AppBrain.Init having already run, as AppBrainSDK.Start does.
		AppBrainSdk.AppBrain.GetAds().ShowInterstitial(false);
	}

	public GameObject worldScreen;
	/// <summary>
	/// worldScreen has to be assigned in the inspector, or this throws.
	/// </summary>
	public void OpenWorldScreen(){
		worldScreen.SetActive(true);
	}

	public void BackToHomeScene(){
		SceneManager.LoadScene("Splash");
	}
}
