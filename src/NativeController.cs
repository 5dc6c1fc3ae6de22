/// <summary>
/// The game's access to analytics and ads.
/// </summary>
public class NativeController {

	private static AdsUtil adsUtil;

	public static void trackEvent (string eventName) {
		UnityEngine.Analytics.Analytics.CustomEvent (eventName);
	}

	public static AdsUtil getAdsUtil () {
		if (adsUtil == null) adsUtil = new AdsUtil ();
		return adsUtil;
	}
}
