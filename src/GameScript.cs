/*
 * Builds the level scene and drives it each frame. Awake resets GameManager, enables the level
 * objects, spawns the selected vehicle at the start marker, tunes it from the vehicle's stats and
 * adds weather for the level's scene. Update counts down the time limit, turns a full-damage flag
 * into a crash death, mutes vehicle audio while paused, and publishes the vehicle position and
 * camera rotation to Registry. getVehicleInput turns the raw controls into one clamped input set.
 */
using UnityEngine;

public class GameScript : MonoBehaviour {	
	// VehicleControl references.
	private BikeControl currentVehicleController;
	public BikeCamera cameraController;
	private AudioSource[] currentVehicleAudioSources;

	void Awake() {
		GameManager.instance.awakeGame();		

		// activate the level objects
		activateLevel();

		Transform vehicleTransform;
		
		// The prefab is loaded by the selected vehicle's name, so each vehicle name needs a
		// matching asset under Resources/Vehicles.
		GameObject vehicleObject = (GameObject)(Instantiate(Resources.Load("Vehicles/" + Registry.getSelectedVehicle())));
		vehicleTransform = vehicleObject.transform;
		Transform startPosition = GameObject.FindGameObjectWithTag("StartPosition").transform;
		// Raising the vehicle 0.2 above the start marker keeps it from spawning into the ground.
		vehicleTransform.position = startPosition.position + Vector3.up * 0.2f;
		vehicleTransform.rotation = startPosition.rotation;		

		currentVehicleController = vehicleTransform.GetComponent<BikeControl>();
		currentVehicleAudioSources = vehicleTransform.GetComponentsInChildren<AudioSource>();

		// Set the car's camera to follow it.
		cameraController.target = vehicleTransform;
		// This must follow the lookup of currentVehicleController, which it writes to.
		setupVehicleParams();

		cameraController.transform.position = vehicleTransform.position;

		// Activate the current car and camera.
		vehicleObject.SetActive (true);
		cameraController.gameObject.SetActive(true);

		if(GameManager.instance.getCurrentLevel().scene == "winter") {
			GameObject snowPrefab = (GameObject)(Instantiate(Resources.Load("Weather/Snow")));
			snowPrefab.transform.parent = vehicleObject.transform;
			// Copying the prefab's own world placement into its local placement keeps the same
			// offset, now relative to the moving vehicle.
			snowPrefab.transform.localPosition = snowPrefab.transform.position;
			snowPrefab.transform.localRotation = snowPrefab.transform.rotation;

			snowPrefab = (GameObject)(Instantiate(Resources.Load("Weather/SnowWind")));
			snowPrefab.transform.parent = vehicleObject.transform;
			snowPrefab.transform.localPosition = snowPrefab.transform.position;
			snowPrefab.transform.localRotation = snowPrefab.transform.rotation;
		} else if (GameManager.instance.getCurrentLevel().scene == "mountains") {
			GameObject rainPrefab = (GameObject)(Instantiate(Resources.Load("Weather/Rain")));
			rainPrefab.transform.parent = vehicleObject.transform;
			rainPrefab.transform.localPosition = rainPrefab.transform.position;
			rainPrefab.transform.localRotation = rainPrefab.transform.rotation;
		}

		Invoke ("afterInitActions", 0.001f);
		Invoke ("afterInitActions", 0.1f);
	}

	void setupVehicleParams() {

		Vehicle currentVehicle = Vehicles.instance.getByName(Registry.getSelectedVehicle());
		// Stats above 0.8 get an extra bonus. Engine 1.0 gives 400 + 0.2 × 500 = 500, brakes 1.0
		// give 150000 + 0.2 × 25000 = 155000, and speed 1.0 gives a limit of 180.
		currentVehicleController.bikeSetting.bikePower = 400f * currentVehicle.engine + (currentVehicle.engine>0.8f ? (currentVehicle.engine - 0.8f) * 500f : 0f);
		currentVehicleController.bikeSetting.brakePower = 150000f * currentVehicle.brakes + (currentVehicle.brakes>0.8f ? (currentVehicle.brakes - 0.8f) * 25000f : 0f);
		currentVehicleController.bikeSetting.LimitForwardSpeed	= 180f * currentVehicle.speed;
	}

	void afterInitActions() {
	}

	// Update is called once per frame
	void Update () {
		if (GameManager.instance.isGameFinished) {
		}

		// timerTime is the time left of the level's limit; a limit of 0 means none.
		if (!GameManager.instance.isGameFinished && GameManager.instance.getCurrentLevel().gameTimeLimit > 0) {
			// timerFinished runs on every frame while the time left is at or below zero, until a
			// handler ends the game and sets isGameFinished.
			GameManager.instance.timerTime -= Time.deltaTime;
			if (GameManager.instance.timerTime <= 0) {
				GameManager.instance.timerFinished();
			}
		}

		// The flag is reset to 0 so the crash fires once. Time is stopped 5 seconds later, which
		// lets the crash play out first.
		if (Registry.getInt("FullyDamaged") == 1 && !GameManager.instance.isGameFinished) {
			Debug.Log ("damage");
			GameManager.instance.doDeathAction("CRASH...");
			Registry.setInt("FullyDamaged", 0);
			Invoke("stopTime", 5);
		}
	
		// A timeScale of 0 means the game is paused, so the vehicle sounds are turned off until
		// time runs again.
		if (Time.timeScale == 0) {
			setAudioSourcesActive(false); 	
		} else { 
			setAudioSourcesActive(true);
		}

		// PositionAnimationScript reads vehicleCurrentPosition to decide whether to animate.
		if (cameraController.target != null) {
			Registry.vehicleCurrentPosition = cameraController.target.position;
		}
		Registry.cameraRotation = cameraController.transform.rotation;

		doBasicButtonInput();
	}

	private void doBasicButtonInput () {
		if (InputManager.refresh) {
			currentVehicleController.ResetBike();
			NativeController.trackEvent("Button Refresh Vehicle");
		}

		if (InputManager.switchCamera) {
			cameraController.CameraSwitch();
		}

		if (Input.GetKeyDown(KeyCode.E)) {
			cameraController.PoliceLightSwitch();
		}
	}

	/// <summary>
	/// Reverse wins over forward, and each must pass the 0.1 dead zone. Forward 0.8 with reverse
	/// 0.05 gives 0.8, and reverse 0.5 gives −0.5.
	/// </summary>
	public static VehicleInput getVehicleInput() {
		float inputSteering = Mathf.Clamp (InputManager.roll, -1, 1);
		float inputHandbrake = Mathf.Clamp01 (InputManager.handBrake);
		float inputShift = Mathf.Clamp01(InputManager.shift);

		float inputAcceleration = Mathf.Clamp01 (InputManager.forward);
		float inputReverse = Mathf.Clamp01 (InputManager.reverse);

		float inputCombinedAccel = 0f;
		float deadZone = 0.1f;

		if (inputReverse > deadZone) {
			inputCombinedAccel = -inputReverse;
		} else if (inputAcceleration > deadZone) {
			inputCombinedAccel = inputAcceleration;
		}

		VehicleInput input;
		input.steerInput = inputSteering;
		input.accelInput = inputCombinedAccel;
		input.brakeInput = inputHandbrake;
		input.shiftInput = inputShift;

		return input;
	}

	private void stopTime() {
		TimerUtil.stopTime ();
	}

	void setAudioSourcesActive(bool enable) {
		foreach(AudioSource source in currentVehicleAudioSources) {
			source.enabled = enable;
		}
	}

	/// <summary>
	/// It enables the first child of the "Levels" object named after the selected vehicle. If that
	/// object is missing, a warning is logged instead.
	/// </summary>
	private void activateLevel() {
		try {
			GameObject.Find("Levels" + Registry.getSelectedVehicle()).transform.GetChild(0).gameObject.SetActive(true);
		} catch (System.Exception e) {
			Debug.LogWarning("Level object not created in editor " + e.ToString());
		}
	}

	/// <summary>
	/// Holds one frame's input: steering and acceleration in −1 to 1, and brake and shift in 0 to
	/// 1.
	/// </summary>
	public struct VehicleInput {
		public float steerInput;
		public float accelInput;
		public float brakeInput;
		public float shiftInput;
	}
}
