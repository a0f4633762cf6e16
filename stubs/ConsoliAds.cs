// Stand-in for the ConsoliAds ad service: logs each call and shows no ad.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	public void initialize (bool userConsent)
	{
		Debug.Log ("Ads: initialize " + userConsent);
	}

	public void ShowInterstitial (int sceneIndex)
	{
		Debug.Log ("Ads: interstitial " + sceneIndex);
	}

	public void ShowBanner (int sceneIndex)
	{
		Debug.Log ("Ads: banner " + sceneIndex);
	}
}
