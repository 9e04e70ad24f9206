using UnityEngine;

/// <summary>
/// The music player of a scene that has music.
/// </summary>
public class MusicScript : MonoBehaviour {
	private static MusicScript instance;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Does nothing where the scene has no music object.
	/// </summary>
	public static void pause() {
		if (instance != null) {
			instance.GetComponent<AudioSource>().Pause();
		}
	}
}
