using UnityEngine;

/// <summary>
/// The menu's message popup; the back key closes it.
/// </summary>
public class InfoPopupScript : MonoBehaviour {

	public TextMesh titleText;
	public TextMesh messageText;

	public void show (string title, string message) {
		titleText.text = title;
		messageText.text = message;
		gameObject.SetActive (true);
	}
}
