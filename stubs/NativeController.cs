// Stands in for the native analytics bridge: events are logged, not sent.
using UnityEngine;

public static class NativeController {
	public static void trackEvent(string name) {
		Debug.Log("Event: " + name);
	}
}
