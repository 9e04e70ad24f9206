using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static state shared between the scripts of a round and the menus.
/// </summary>
public static class Registry {
	private static string selectedVehicle = string.Empty;
	private static Dictionary<string, int> flags = new Dictionary<string, int>();

	public static float vehicleSpeed;
	public static int vehicleHighSpeedParameter;
	public static Vector3 vehicleCurrentPosition;
	public static Quaternion cameraRotation;

	public static string getSelectedVehicle() {
		return selectedVehicle;
	}

	public static void setSelectedVehicle(string vehicleName) {
		selectedVehicle = vehicleName;
		PlayerPrefs.SetString("selected_vehicle", vehicleName);
	}

	public static string getSelectedOrSavedVehicle() {
		if (selectedVehicle != string.Empty) {
			return selectedVehicle;
		}
		return PlayerPrefs.GetString("selected_vehicle");
	}

	/// <summary>
	/// Runtime flags such as "FullyDamaged"; an unset flag reads as 0.
	/// </summary>
	public static int getInt(string key) {
		return flags.TryGetValue(key, out int value) ? value : 0;
	}

	public static void setInt(string key, int value) {
		flags[key] = value;
	}
}
