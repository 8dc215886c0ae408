using UnityEngine;
using AppBrainSdk;

public class AppBrainSDK : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// AppBrain must be initialised before AppBrain.GetAds is used.
		AppBrain.Init ();

		Debug.Log ("AppBrainSDK init!!");
		
	}

}
