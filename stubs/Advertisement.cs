// Stand-in for the Unity Ads service: ready once initialised, and each ad shown is logged; nothing is fetched.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isInitialized;

		public static void Initialize (string appId) {
			isInitialized = true;
		}

		public static bool isReady () {
			return isInitialized;
		}

		public static void Show () {
			Engine.Log ("ad Unity");
		}
	}
}
