/*
 * Holds one level's data. Both constructors set only the identity fields, so goodFinishTime,
 * gameTimeLimit and neededCheckpointsCount stay 0 until assigned. A gameTimeLimit of 0 means
 * GameScript runs no countdown. getLevelTypeName shows "free" as "OPEN WORLD" and upper-cases
 * every other type.
 */
using System;

public class Level {
	public int id;
	public string name;
	public string description;

	public string hintMessage1;
	public string hintMessage2;

	public string place;
	public string country;

	public int neededStarsCount;

	public string gameType;
	public string scene;

	public float goodFinishTime;
	public float gameTimeLimit;
	public float checkPointTimeToAdd;

	public int neededCheckpointsCount;

	public Level(int id, string name, string gameType, string scene, string place, string country) {
		this.id = id;
		this.name = name;
		this.gameType = gameType;
		this.scene = scene;
		this.place = place;
		this.country = country;
	}

	public Level(int id, string name, string gameType, string scene) {
		this.id = id;
		this.name = name;
		this.gameType = gameType;
		this.scene = scene;
	}

	public string getLevelTypeName() {
		if (this.gameType == "free") {
			return "OPEN WORLD";
		} else {
			return this.gameType.ToUpper();
		}
	}
}
