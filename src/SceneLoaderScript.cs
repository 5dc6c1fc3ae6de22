/*
 * Loads a scene by name through Unity's SceneManager, replacing the open one.
 */
using UnityEngine.SceneManagement;

public class SceneLoaderScript {

	public static void loadScene (string sceneName) {
		SceneManager.LoadScene (sceneName);
	}
}
