/*
 * Stand-in for the ad network's interstitial: plain. RequestInterstitial loads an ad at once,
 * AdIsReady says so, and ShowInterstitial shows it, which closes straight away and sets
 * ElrevanSplashSceneControl.adClosed.
 */
using UnityEngine;

public class AdInterstitial : MonoBehaviour
{
	bool loaded;

	public void RequestInterstitial ()
	{
		loaded = true;
		Debug.Log ("Ad: interstitial loaded");
	}

	public bool AdIsReady ()
	{
		return loaded;
	}

	public void ShowInterstitial ()
	{
		loaded = false;
		Debug.Log ("Ad: interstitial shown and closed");
		ElrevanSplashSceneControl.adClosed = true;
	}
}
