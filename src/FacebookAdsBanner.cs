/*
 * An empty script that only tags the BannerAds object built in the menu scene.
 */
using UnityEngine;

public class FacebookAdsBanner : MonoBehaviour {

}
