using UnityEngine;

public class ProgressBarScript : MonoBehaviour {

	/// <summary>
	/// Scales the bar along x, so 100 percent is its full length.
	/// </summary>
	public void setProgress (float percent) {
		Vector3 scale = transform.localScale;
		transform.localScale = new Vector3 (percent / 100f, scale.y, scale.z);
	}
}
