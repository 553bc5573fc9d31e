// Stand-in for the Heyzap interstitial ad service: each ad shown is logged with its tag; nothing is fetched.
using UnityEngine;

public static class HZInterstitialAd {
	public static void show (string tag) {
		Engine.Log ("ad Heyzap " + tag);
	}
}
