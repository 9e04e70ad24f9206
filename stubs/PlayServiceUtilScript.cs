// Stands in for the games service: achievements and scores are logged, not sent.
using UnityEngine;

public static class PlayServiceUtilScript {
	public static void reportAchievement(string id) {
		Debug.Log("Achievement: " + id);
	}

	public static void submitScore(int score) {
		Debug.Log("Score: " + score);
	}
}
