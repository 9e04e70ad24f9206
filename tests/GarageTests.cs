/*
 * Tests the menu side of the game: which level or vehicle follows a mission, the defaults a first
 * run stores, a level's type label, and how the showroom reacts to arrow keys and brand-wheel
 * turns. Each test starts from emptied PlayerPrefs, so stars and settings saved by another test
 * cannot change its result.
 */
using System;
using UnityEngine;
using Xunit;

public class GarageTests {
	public GarageTests() {
		PlayerPrefs.DeleteAll();
	}

	static void choose(string vehicle, int level) {
		Registry.setSelectedVehicle(vehicle);
		Levels.instance.setGroup(vehicle);
		GameManager.instance.setCurrentLevel(level);
	}

	[Fact]
	public void nextLevelStaysInTheGroupThenMovesToTheNextVehicle() {
		choose("Suzuki Katana", 0);
		// Level ids count from 0 while the names count from 1, so id 0 is followed by "Level 2".
		Assert.Equal("Suzuki Katana - Level 2", GameManager.instance.getNextLevelName());
		GameManager.instance.setToNextLevel();
		Assert.Equal(1, GameManager.instance.getCurrentLevel().id);

		// After the last mission the next vehicle is named only once the stars unlock it.
		choose("Suzuki Katana", 5);
		Assert.Equal(string.Empty, GameManager.instance.getNextLevelName());
		PlayerModel.instance.setTotalStars(12);
		choose("Suzuki Katana", 6);
		// At level 6, 12 stars are enough for the next vehicle's first level to be named, and
		// moving on switches the selected vehicle and resets the level id to 0.
		Assert.Equal("Ducati Monster - Level 1", GameManager.instance.getNextLevelName());
		GameManager.instance.setToNextLevel();
		Assert.Equal("Ducati Monster", Registry.getSelectedVehicle());
		Assert.Equal(0, GameManager.instance.getCurrentLevel().id);

		PlayerModel.instance.setTotalStars(100);
		choose("Yamaha R1", 5);
		Assert.Equal(string.Empty, GameManager.instance.getNextLevelName());
		GameManager.instance.setToNextLevel();
		Assert.Equal(5, GameManager.instance.getCurrentLevel().id);
	}

	[Fact]
	public void firstRunWritesTheDefaultsOnce() {
		Activator.CreateInstance(typeof(PlayerModel), true);
		Assert.Equal("Fast", PlayerModel.instance.getSensetivity());
		Assert.Equal("LRButtons", PlayerPrefs.GetString("control_type"));
		PlayerModel.instance.setSensetivity("Slow");
		// A second construction keeps "Slow", so the defaults are written only when no setting is
		// stored yet.
		Activator.CreateInstance(typeof(PlayerModel), true);
		Assert.Equal("Slow", PlayerModel.instance.getSensetivity());
	}

	[Fact]
	public void levelTypeNameIsOpenWorldForFreeElseTheTypeInCapitals() {
		Levels.instance.setGroup("Suzuki Katana");
		Assert.Equal("OPEN WORLD", Levels.instance.getByIndex(6).getLevelTypeName());
		Assert.Equal("CHECKPOINTS", Levels.instance.getByIndex(1).getLevelTypeName());
	}

	[Fact]
	public void showroomArrowsShowOneChildAtATimeAndWrap() {
		ShowRoom room = Scenes.loadShowroom();
		// After right, right, right, left the single active child is 1, then 2, then wraps to 0,
		// then wraps back to 2.
		int[] expected = { 1, 2, 0, 2 };
		KeyCode[] keys = { KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.LeftArrow };
		for (int step = 0; step < keys.Length; step++) {
			Play.press(keys[step]);
			for (int child = 0; child < 3; child++) {
				Assert.Equal(child == expected[step], room.transform.GetChild(child).gameObject.activeSelf);
			}
		}
	}

	[Fact]
	public void brandWheelTurnsWhereItIsSentAndSlowsToItsNormalSpeed() {
		Scenes.loadShowroom();
		BrandCircleRotationScript wheel = GameObject.Find("BrandCircle").GetComponent<BrandCircleRotationScript>();
		wheel.moveToRight();
		Assert.Equal(-10f, wheel.rotationSpeed);
		wheel.moveToLeft();
		Play.frames(1);
		// One frame after being sent left the speed is 9.9, and after 300 more it settles just
		// under 1 and then stops changing.
		Assert.Equal(9.9f, wheel.rotationSpeed, 4);
		Play.frames(300);
		float slowed = wheel.rotationSpeed;
		Assert.InRange(slowed, 0.99f, 1f);
		Play.frames(10);
		Assert.Equal(slowed, wheel.rotationSpeed);
	}
}
