using UnityEngine;

/// <summary>
/// The round scene's sound player; the scene holds one, reached through instance.
/// </summary>
public class SoundEffects : MonoBehaviour {
	public static SoundEffects instance;

	public AudioClip checkPointSound;
	public AudioClip winSound;
	public AudioClip deathSound;

	void Awake() {
		instance = this;
	}

	public void playSound(AudioClip clip) {
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
