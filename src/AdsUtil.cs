using UnityEngine.Advertisements;

public class AdsUtil {

	public delegate void RewardedDelegate ();

	public void loadAndShowInterstitial () {
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
		}
	}

	/// <summary>
	/// False when no ad is ready; the delegate runs once the video was watched to its end.
	/// </summary>
	public bool showRewardedAd (RewardedDelegate onWatched) {
		if (!Advertisement.IsReady ("rewardedVideo")) {
			return false;
		}
		ShowOptions options = new ShowOptions ();
		options.resultCallback = result => {
			if (result == ShowResult.Finished) {
				onWatched ();
			}
		};
		Advertisement.Show ("rewardedVideo", options);
		return true;
	}
}
