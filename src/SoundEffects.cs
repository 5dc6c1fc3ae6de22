/*
 * Gives the game one static place to play a short clip: Awake stores the object as the shared
 * instance along with its AudioSource, and both playSound overloads go through that source, so an
 * Awake must have run before either is called.
 */
using UnityEngine;

/// <summary>
/// Plays the menu's short sounds once on the AudioSource of its object.
/// </summary>
public class SoundEffects : MonoBehaviour {

	[System.Serializable]
	public class Clicks {
		public AudioClip buttonClick;
		public AudioClip buttonClick3;
		public AudioClip buttonClickFail;
		public AudioClip swipeClick;
		public AudioClip switchClick;
		public AudioClip buySound;
		public AudioClip zoomMove;
	}

	public static SoundEffects instance;
	public Clicks clicks;
	private AudioSource source;

	void Awake () {
		instance = this;
		source = GetComponent<AudioSource> ();
	}

	public static void playSound (AudioClip clip) {
		instance.source.PlayOneShot (clip);
	}

	public static void playSound (AudioClip clip, float volume) {
		instance.source.PlayOneShot (clip, volume);
	}
}
