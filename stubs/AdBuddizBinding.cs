// Stand-in for the AdBuddiz ad service: each ad shown is logged; nothing is fetched.
using UnityEngine;

public static class AdBuddizBinding {
	public static void SetAndroidPublisherKey (string publisherKey) {
	}

	public static void CacheAds () {
	}

	public static void ShowAd () {
		Engine.Log ("ad AdBuddiz");
	}
}
