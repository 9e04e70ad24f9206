/*
 * Pulses an object's scale between its start scale and start plus scaleSize, but only while the
 * vehicle is within 100 units of the object's starting position. Each frame it lerps by the
 * fraction scaleSpeed, so the speed depends on the frame rate.
 */
using UnityEngine;

public class PositionAnimationScript : MonoBehaviour {
	private bool back;
	private Vector3 thisTransformPosition;
	public Vector3 scaleSize = new Vector3(0.5f, 0.5f, 0.5f);
	public float scaleSpeed = 0.1f;
	private Vector3 startScale;

	void Start() {
		startScale = this.transform.localScale;
		thisTransformPosition = this.transform.position;
	}

	void Update () {
		if (Vector3.Distance(Registry.vehicleCurrentPosition, thisTransformPosition) > 100) {
			return;
		}

		if (!back) {
			this.transform.localScale = Vector3.Lerp(this.transform.localScale, startScale + scaleSize, scaleSpeed);
			// Lerp only approaches its target, so the 0.05 tolerance on x lets the pulse change
			// direction.
			if (Mathf.Abs(this.transform.localScale.x - startScale.x - scaleSize.x) < 0.05f) {
				back = true;
			}
		} else {
			this.transform.localScale = Vector3.Lerp(this.transform.localScale, startScale, scaleSpeed);
			if (Mathf.Abs(this.transform.localScale.x - startScale.x) < 0.05f) {
				back = false;
			}
		}
	}
}
