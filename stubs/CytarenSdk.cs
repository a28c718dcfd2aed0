// Stand-in for the Cytaren ads SDK: shows no ad, counts the requests; a rewarded video counts as watched.
using System;

public class CytarenSdk
{
	static readonly CytarenSdk instance = new CytarenSdk();
	public static CytarenSdk Instance { get { return instance; } }
	public static int InterstitialsShown;
	public static int VideosShown;

	public void ShowInterstitial()
	{
		InterstitialsShown++;
		UnityEngine.Debug.Log("CytarenSdk: interstitial requested (no ad shown)");
	}

	public static void ShowVideoAd(Action onFinished)
	{
		VideosShown++;
		UnityEngine.Debug.Log("CytarenSdk: video requested (no ad shown, counted as watched)");
		if (onFinished != null) onFinished();
	}
}
