using System.Collections.Generic;

/// <summary>
/// Lazily created singleton with the levels of the chosen vehicle's group: 0..5 are missions and
/// 6 is the open world.
/// </summary>
public class Levels {
	private static Levels _instance;
	private List<Level> levels = new List<Level>();

	public static Levels instance {
		get {
			if (_instance == null) {
				_instance = new Levels();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Every vehicle's group plays the same seven levels, built anew for the group chosen.
	/// </summary>
	public void setGroup(string vehicleName) {
		levels = new List<Level>();
		levels.Add(new Level(0, "City Sprint", "racing", "city") { goodFinishTime = 40 });
		levels.Add(new Level(1, "Harbour Gates", "checkpoints", "city") { goodFinishTime = 30, gameTimeLimit = 60, neededCheckpointsCount = 3 });
		levels.Add(new Level(2, "Forest Trail", "offroad", "mountains") { goodFinishTime = 40, gameTimeLimit = 90 });
		levels.Add(new Level(3, "Big Ramp", "jump", "city"));
		levels.Add(new Level(4, "Frozen Road", "racing", "winter") { goodFinishTime = 45, gameTimeLimit = 90 });
		levels.Add(new Level(5, "Snow Gates", "checkpoints", "winter") { goodFinishTime = 30, gameTimeLimit = 60, neededCheckpointsCount = 3 });
		levels.Add(new Level(6, "Open World", "free", "city"));
	}

	/// <summary>
	/// Null past the end of the group.
	/// </summary>
	public Level getByIndex(int index) {
		if (index < 0 || index >= levels.Count) {
			return null;
		}
		return levels[index];
	}
}
