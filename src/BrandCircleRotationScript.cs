/*
 * Spins this object about its Z axis by rotationSpeed degrees each physics step. moveToRight sets
 * the speed to the magnitude of setRotationSpeed made negative, and moveToLeft makes it positive;
 * the speed then decays until its magnitude is within normalRotationSpeed.
 */
using UnityEngine;

public class BrandCircleRotationScript : MonoBehaviour {

	Transform circleTransform;
	public float rotationSpeed = 1;
	public float setRotationSpeed = 10;
	public float normalRotationSpeed = 1;
	public float lerpSpeed = 0.01f;

	void Awake() {
		circleTransform = transform;
	}

	void FixedUpdate() {
		rotateCircle ();
		moveSpeedToNormal ();

	}


	void rotateCircle() {
		circleTransform.localRotation = Quaternion.Euler(circleTransform.rotation.eulerAngles + new Vector3(0,0,rotationSpeed));
	}

	void moveSpeedToNormal() {
		// With lerpSpeed 0.01, a speed of 10 becomes 9.9, then 9.801, and stops changing once its
		// magnitude is 1 or below.
		if (Mathf.Abs(rotationSpeed) > normalRotationSpeed) {
			rotationSpeed = Mathf.Lerp (rotationSpeed, 0, lerpSpeed);
		}

	}

	public void moveToRight() {
		rotationSpeed = setRotationSpeed;

		if (rotationSpeed > 0) {
			rotationSpeed *= -1;
		}
	}

	public void moveToLeft() {
		rotationSpeed = setRotationSpeed;

		if (rotationSpeed < 0) {
			rotationSpeed *= -1;
		}
	}


}
