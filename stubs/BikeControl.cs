// Stands in for the bike physics controller of a third-party bike asset: a plain kinematic model,
// no physics engine. Its crash comes from physics, so the host reports it (crash on, and Registry
// "FullyDamaged" set to 1, as its damage would).
using System.Collections.Generic;
using UnityEngine;

public class BikeControl : MonoBehaviour {
	public BikeSetting bikeSetting = new BikeSetting();
	public bool crash;
	public bool waterCrash;
	public bool grounded = true;
	public float MotorRotation;
	private float speed;

	public class BikeSetting {
		public List<Transform> cameraSwitchView = new List<Transform>();
		public Transform bikerMan;
		public float bikePower = 240;
		public float brakePower = 90000;
		public float LimitForwardSpeed = 120;
	}

	void Update() {
		GameScript.VehicleInput input = GameScript.getVehicleInput();
		if (crash) {
			speed = 0;
		} else {
			// speed in km/h: bikePower / 10 km/h gained a second at full throttle, brakePower / 1500 lost.
			speed += Mathf.Clamp01(input.accelInput) * bikeSetting.bikePower / 10 * Time.deltaTime;
			speed -= (Mathf.Clamp01(-input.accelInput) + input.brakeInput) * bikeSetting.brakePower / 1500 * Time.deltaTime;
			speed = Mathf.Clamp(speed, 0, bikeSetting.LimitForwardSpeed);
			MotorRotation = input.steerInput * 30;
			transform.rotation = Quaternion.Euler(0, input.steerInput * 60 * Time.deltaTime, 0) * transform.rotation;
			transform.position = transform.position + transform.rotation * Vector3.forward * (speed / 3.6f * Time.deltaTime);
		}
		Registry.vehicleSpeed = speed;
	}

	// Upright where it stands, at rest.
	public void ResetBike() {
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		speed = 0;
		crash = false;
	}
}
