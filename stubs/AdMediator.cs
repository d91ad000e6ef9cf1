// Stand-in for the ad service: it shows no ad, it only logs the request.
using UnityEngine;

public static class AdMediator {
	public static void showInterstitial() {
		Debug.Log("AdMediator: interstitial requested");
	}
}
