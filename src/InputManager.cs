using UnityEngine;

/// <summary>
/// The player's controls, read from the keyboard each time they are asked for.
/// </summary>
public static class InputManager {
	public static float roll {
		get { return (Input.GetKey(KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey(KeyCode.LeftArrow) ? 1 : 0); }
	}

	public static float forward {
		get { return Input.GetKey(KeyCode.UpArrow) ? 1 : 0; }
	}

	public static float reverse {
		get { return Input.GetKey(KeyCode.DownArrow) ? 1 : 0; }
	}

	public static float handBrake {
		get { return Input.GetKey(KeyCode.Space) ? 1 : 0; }
	}

	public static float shift {
		get { return Input.GetKey(KeyCode.LeftShift) ? 1 : 0; }
	}

	// True only on the frame the key goes down.
	public static bool refresh {
		get { return Input.GetKeyDown(KeyCode.R); }
	}

	public static bool switchCamera {
		get { return Input.GetKeyDown(KeyCode.C); }
	}
}
