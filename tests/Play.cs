using UnityEngine;
using Xunit;

// The game keeps static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays as the example does: the menus' choices, the round's scene and frames of 1/40 s.
/// </summary>
static class Play {
	public static GameScript round(int level, string vehicle = "Suzuki Katana") {
		Registry.setSelectedVehicle(vehicle);
		Levels.instance.setGroup(vehicle);
		GameManager.instance.setCurrentLevel(level);
		GameScript round = Scenes.loadRound();
		frames(1);
		return round;
	}

	public static void frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame(1f / 40);
		}
	}

	public static void crash(GameScript round) {
		Scenes.crash(round);
		frames(1);
	}

	public static void press(KeyCode key) {
		Engine.pressed.Add(key);
		frames(1);
	}

	public static void hold(int count, params KeyCode[] keys) {
		Engine.held.UnionWith(keys);
		frames(count);
		Engine.held.Clear();
	}
}
