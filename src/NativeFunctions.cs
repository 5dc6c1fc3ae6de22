/*
 * Passes the given URL on to Unity's Application.OpenURL unchanged.
 */
using UnityEngine;

public class NativeFunctions {

	public static void openUrl (string url) {
		Application.OpenURL (url);
	}
}
