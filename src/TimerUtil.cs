using UnityEngine;

public static class TimerUtil {
	/// <summary>
	/// Stops game time; awakeGame starts it again for the next round.
	/// </summary>
	public static void stopTime() {
		Time.timeScale = 0;
	}
}
