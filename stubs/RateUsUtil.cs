// Stands in for the store's rating dialog: the dialog is only logged.
using UnityEngine;

public static class RateUsUtil {
	public static bool isRatingDone() {
		return PlayerPrefs.GetInt("rating_done", 0) == 1;
	}

	public static void showDialog() {
		Debug.Log("Rate us dialog shown");
	}
}
