using UnityEngine;

/// <summary>
/// The menu music on the AudioSource of its object.
/// </summary>
public class MusicScript : MonoBehaviour {

	private static MusicScript instance;
	private AudioSource music;

	void Awake () {
		instance = this;
		music = GetComponent<AudioSource> ();
	}

	public static void play () {
		instance.music.Play ();
	}

	public static void pause () {
		instance.music.Pause ();
	}
}
