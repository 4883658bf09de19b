// Stand-ins for the Heyzap, Chartboost and Google Mobile Ads SDKs: each call is only logged.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) {
		Debug.Log("HeyzapAds.start " + publisherId);
	}
}

public static class HZInterstitialAd {
	public static void show(string tag) {
		Debug.Log("HZInterstitialAd.show");
	}
}

namespace Chartboost {
	public static class CBBinding {
		public static void init(string appId, string appSignature) {
			Debug.Log("Chartboost.init " + appId);
		}

		public static void showInterstitial(string location) {
			Debug.Log("Chartboost.showInterstitial " + location);
		}
	}
}

namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}
}
