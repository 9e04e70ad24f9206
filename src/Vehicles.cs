using System.Collections.Generic;

/// <summary>
/// Lazily created singleton with every vehicle, ids 0..n-1 in list order.
/// </summary>
public class Vehicles {
	private static Vehicles _instance;
	private List<Vehicle> vehicles = new List<Vehicle>();

	private Vehicles() {
		vehicles.Add(new Vehicle(0, "Suzuki Katana", "Suzuki", 0.6f, 0.7f, 0.6f, 0.7f) { achievementName = "achievement_suzuki_katana" });
		vehicles.Add(new Vehicle(1, "Ducati Monster", "Ducati", 0.8f, 0.85f, 0.8f, 0.8f) { minStarsToUnlock = 12, achievementName = "achievement_ducati_monster" });
		vehicles.Add(new Vehicle(2, "Yamaha R1", "Yamaha", 1f, 1f, 0.9f, 0.9f) { minStarsToUnlock = 30, achievementName = "achievement_yamaha_r1" });
	}

	public static Vehicles instance {
		get {
			if (_instance == null) {
				_instance = new Vehicles();
			}
			return _instance;
		}
	}

	public Vehicle getByName(string name) {
		return vehicles.Find(vehicle => vehicle.name == name);
	}

	/// <summary>
	/// Null past the end of the list.
	/// </summary>
	public Vehicle getByIndex(int index) {
		if (index < 0 || index >= vehicles.Count) {
			return null;
		}
		return vehicles[index];
	}

	/// <summary>
	/// The vehicle whose unlock threshold a change of total stars from oldStars to newStars crossed.
	/// </summary>
	public Vehicle getUnlockedVehicle(int oldStars, int newStars) {
		return vehicles.Find(vehicle => vehicle.minStarsToUnlock > oldStars && vehicle.minStarsToUnlock <= newStars);
	}
}
