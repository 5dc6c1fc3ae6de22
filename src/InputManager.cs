using UnityEngine;

/// <summary>
/// Runs first in each frame and turns the touch into the names of the touched object for the menu
/// scripts. A script takes a touch by setting a field to null; the next frame sets them anew, to ""
/// when nothing is touched.
/// </summary>
public class InputManager : MonoBehaviour {

	public static string clickedButton = "";
	public static string clickedHoldedObject = "";
	public static Vector3 clickedHoldedObjectPosition;
	public static string clickedButtonUp = "";

	public Camera uiCamera;

	void Update () {
		clickedButton = "";
		clickedHoldedObject = "";
		clickedButtonUp = "";

		RaycastHit hit;
		if (!Physics.Raycast (uiCamera.ScreenPointToRay (Input.mousePosition), out hit)) {
			return;
		}
		string objectName = hit.transform.gameObject.name;
		clickedHoldedObjectPosition = hit.point;
		if (Input.GetMouseButtonDown (0)) {
			clickedButton = objectName;
		}
		if (Input.GetMouseButton (0)) {
			clickedHoldedObject = objectName;
		}
		if (Input.GetMouseButtonUp (0)) {
			clickedButtonUp = objectName;
		}
	}
}
