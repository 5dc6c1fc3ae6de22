using UnityEngine;

public class TimerUtil {

	/// <summary>
	/// "HH:MM:SS"; the hours go past 24 rather than counting days.
	/// </summary>
	public static string timeToString (float seconds) {
		int total = (int)seconds;
		return string.Format ("{0:00}:{1:00}:{2:00}", total / 3600, total % 3600 / 60, total % 60);
	}

	/// <summary>
	/// Lets time run again after a mission stopped it.
	/// </summary>
	public static void release () {
		Time.timeScale = 1f;
	}
}
