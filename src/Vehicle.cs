/*
 * Plain data holder for a vehicle's identity, brand and stat values, with an unlock star threshold
 * and achievement name that neither constructor sets.
 */
using UnityEngine;

public class Vehicle {
	public int id;
	public string name;
	public string brand;
	public float engine;
	public float speed;
	public float brakes;
	public float controls;
	public int minStarsToUnlock;
	public string achievementName;

	public Vehicle(int id, string name, string brand, float engine, float speed, float brakes, float controls) {
		this.id = id;
		this.name = name;
		this.brand = brand;
		this.engine = engine;
		this.speed = speed;
		this.brakes = brakes;
		this.controls = controls;
	}

	/// <summary>
	/// Leaves brand null and every stat at zero.
	/// </summary>
	public Vehicle(int id, string name) {
		this.id = id;
		this.name = name;
	}

}
