/*
 * Gates a rewarded video button behind a cooldown kept in PlayerPrefs. OnEnable reads the time
 * left, Update handles the watch click and counts down while showing the timer, and refreshUI
 * swaps active and locked objects. Starting an ad pauses music and saves the unlock time; while
 * unlocked, the saved time is re-read every 11 frames.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardedVideoScript : MonoBehaviour {

	private float remainingTime=0f;
	public GameObject activeObject;
	public GameObject lockedObject;
	public TextMesh lockedTimer;
	/// <summary>
	/// Cooldown in days; 0.002 days is about 173 seconds.
	/// </summary>
	private float lockDays = 0.002f;
	private int frameCounter;

	void OnEnable(){

		remainingTime = getRemainingTimeToUnlock ();
		refreshUI ();

	}

	void Update () {
		
		switch (InputManager.clickedButton) {
		case "HomeMenu_RewardedVideoLookButton":
			{
				InputManager.clickedButton=null;
				NativeController.trackEvent ("wants_rewarded_video");
				if (this.remainingTime > 0f) {
					SoundEffects.playSound (SoundEffects.instance.clicks.buttonClickFail);
				}
				else{
					// Locking and the UI switch happen only when the ad reports it started;
					// GameManager's callback handles the finished video.
					bool started=NativeController.getAdsUtil().showRewardedAd (GameManager.instance.revardedVideoWatchingDone);
					if(started){
						SoundEffects.playSound (SoundEffects.instance.clicks.buttonClick3);
						MusicScript.pause ();
						lockWatching ();
						refreshUI ();
					}
				}

				break;
			}
		}

		if (remainingTime > 0f) {

			lockedTimer.text = TimerUtil.timeToString (remainingTime);
			remainingTime -= Time.deltaTime;

			if (remainingTime <= 0f) {
				refreshUI ();
			}
			// Switches to the locked view on the first countdown frame after a click.
			if (activeObject.activeSelf) {
				refreshUI ();
			}

		} else {
			// Counts 1 to 10, then wraps to 0 via 11, so the reload at 10 occurs every 11 frames.
			frameCounter++;
			if (frameCounter > 10)
				frameCounter = 0;
			if (frameCounter == 10) {
				remainingTime = getRemainingTimeToUnlock ();
			}
		}

	}

	private void refreshUI(){
		if (remainingTime > 0f) {
			activeObject.SetActive (false);
			lockedObject.SetActive (true);
		} else {
			activeObject.SetActive (true);
			lockedObject.SetActive (false);
		}
	}

	private void lockWatching(){
		DateTime time = DateTime.Now.AddDays (lockDays);
		// Saved as DateTime.ToBinary text so it can be restored with FromBinary.
		PlayerPrefs.SetString ("rewarded_video_locked_until", time.ToBinary ().ToString ());
	}

	private float getRemainingTimeToUnlock(){
		try {
			DateTime now = DateTime.Now;
			long lockValue = Convert.ToInt64 (PlayerPrefs.GetString ("rewarded_video_locked_until"));
			DateTime lockTime = DateTime.FromBinary (lockValue);
			TimeSpan diff = lockTime.Subtract (now);
			// E.g. 2 minutes 52 seconds left gives 172; times already past clamp to 0.
			float remainTime = diff.Hours * 3600 + diff.Minutes * 60 + diff.Seconds;
			if (remainTime < 0) {
				remainTime = 0;
			}
			return remainTime;
		} catch (Exception) {
			return 0;
		}
	}


}
