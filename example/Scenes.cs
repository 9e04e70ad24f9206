using UnityEngine;

/// <summary>
/// Builds the objects that the game's scenes would hold, for the example and the tests alike.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The round's scene. The GameScript object comes last and wakes once its camera is set, as
	/// its Awake reads the rest of the scene.
	/// </summary>
	public static GameScript loadRound() {
		Engine.Clear();
		registerPrefabs();
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		BikeCamera chase = camera.AddComponent<BikeCamera>();

		GameObject sounds = new GameObject("SoundEffects");
		sounds.AddComponent<AudioSource>();
		SoundEffects effects = sounds.AddComponent<SoundEffects>();
		effects.checkPointSound = new AudioClip { name = "checkpoint" };
		effects.winSound = new AudioClip { name = "win" };
		effects.deathSound = new AudioClip { name = "death" };

		GameObject start = new GameObject("Start");
		start.tag = "StartPosition";
		start.transform.position = new Vector3(0, 1, 0);
		for (int i = 0; Vehicles.instance.getByIndex(i) != null; i++) {
			child(new GameObject("Levels" + Vehicles.instance.getByIndex(i).name), "Level", new Vector3()).gameObject.SetActive(false);
		}
		trigger<FinishPositionScript>("Finish", 200);
		for (int i = 1; i <= 3; i++) {
			trigger<CheckPointPositionScript>("Checkpoint" + i, 50 * i);
		}
		trigger<PositionAnimationScript>("Marker", 50);

		GameObject game = new GameObject("GameScript");
		game.SetActive(false);
		GameScript script = game.AddComponent<GameScript>();
		script.cameraController = chase;
		game.SetActive(true);
		return script;
	}

	/// <summary>
	/// The menu scene: the showroom's models, the first one shown, and the brand wheel.
	/// </summary>
	public static ShowRoom loadShowroom() {
		Engine.Clear();
		GameObject room = new GameObject("ShowRoom");
		for (int i = 0; i < 3; i++) {
			child(room, "Model" + i, new Vector3(i * 3, 0, 0)).gameObject.SetActive(i == 0);
		}
		new GameObject("BrandCircle").AddComponent<BrandCircleRotationScript>();
		return room.AddComponent<ShowRoom>();
	}

	/// <summary>
	/// The bike enters a trigger, as physics would report the contact.
	/// </summary>
	public static void enter(GameScript round, string trigger) {
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", round.cameraController.target.GetComponent<Collider>());
	}

	/// <summary>
	/// The bike crashes, as physics and its damage would report it.
	/// </summary>
	public static void crash(GameScript round) {
		round.cameraController.target.GetComponent<BikeControl>().crash = true;
		Registry.setInt("FullyDamaged", 1);
	}

	// The placeholders that Resources.Load finds: each vehicle, and blank weather.
	private static void registerPrefabs() {
		for (int i = 0; Vehicles.instance.getByIndex(i) != null; i++) {
			Engine.Prefab("Vehicles/" + Vehicles.instance.getByIndex(i).name, buildBike);
		}
		foreach (string weather in new[] { "Weather/Snow", "Weather/SnowWind", "Weather/Rain" }) {
			Engine.Prefab(weather, () => new GameObject(weather));
		}
	}

	private static GameObject buildBike() {
		GameObject bike = new GameObject("Bike");
		bike.layer = LayerMask.NameToLayer("Player");
		BikeControl control = bike.AddComponent<BikeControl>();
		bike.AddComponent<Collider>();
		bike.AddComponent<AudioSource>();
		bike.AddComponent<PoliceLights>();
		control.bikeSetting.cameraSwitchView.Add(child(bike, "HeadView", new Vector3(0, 1.5f, 0.3f)));
		control.bikeSetting.cameraSwitchView.Add(child(bike, "SideView", new Vector3(3, 1, 0)));
		control.bikeSetting.bikerMan = child(bike, "Rider", new Vector3(0, 1, 0));
		return bike;
	}

	private static Transform child(GameObject parent, string name, Vector3 localPosition) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child.transform;
	}

	private static void trigger<T>(string name, float distance) where T : Component, new() {
		GameObject trigger = new GameObject(name);
		trigger.transform.position = new Vector3(0, 1, distance);
		trigger.AddComponent<Collider>();
		trigger.AddComponent<T>();
	}
}
