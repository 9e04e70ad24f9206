/*
 * Holds one shared game state for the current run: the level, the timer, the finish flags and the
 * texts shown afterwards. awakeGame resets that state and builds the handler for the level's
 * gameType. Position, timer and checkpoint events then go through that handler, which calls
 * doWinAction or doDeathAction. A win stores the best stars per vehicle and level and reports
 * unlocks and achievements. The level navigation methods step through the levels of the current
 * vehicle's group and then move on to the next vehicle.
 */
using UnityEngine;

public class GameManager {
	/// <summary>
	/// Created on the first read of instance, so all callers share one object.
	/// </summary>
	private static GameManager _instance; 

	// gameplay control
	public static AbstractType gameTypeHandler;
	/// <summary>
	/// It stays null until it is set or until getCurrentLevel loads the default level.
	/// </summary>
	private Level currentLevel;
	public bool isGameFinished;
	public bool isWin;
	public float gameStartTime;
	/// <summary>
	/// Starts at gameTimeLimit and is counted down by GameScript, so it holds the time left, not
	/// the time used.
	/// </summary>
	public float timerTime;
	public Vector3 goalPosition;
	public string gameInfo;

	// back info
	public string failureReason = string.Empty;
	public string checkPointInfo = string.Empty;

	// defaults
	public int defaultLevel = 6;
	public string defaultCar = "Suzuki Katana";

	public static GameManager instance {
		get {
			if (_instance == null) {
				_instance = new GameManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Must run before the level scene uses any state, because it clears the results of the
	/// previous run.
	/// </summary>
	public void awakeGame() {
		Application.targetFrameRate = 40;

		if (Registry.getSelectedVehicle() == string.Empty) {
			Registry.setSelectedVehicle(defaultCar);
		}

		Time.timeScale = 1;

		isGameFinished = false;
		isWin = false;
		// Cleared before gameStart, which CheckPointsType uses to write its "0/needed" text.
		checkPointInfo = string.Empty;
		failureReason = string.Empty;
		gameInfo = string.Empty;
		
		// getCurrentLevel runs first so that a null level is replaced by the default level before
		// gameType is read. If anything throws, the error is logged and the music is still paused.
		try {
			timerTime = getCurrentLevel().gameTimeLimit;
			gameStartTime = Time.time;

			if (instance.currentLevel.gameType == "offroad") {
				gameTypeHandler = new OffroadType();
				gameTypeHandler.gameStart();
			} else if (instance.currentLevel.gameType == "racing") {
				gameTypeHandler = new RacingType();
				gameTypeHandler.gameStart();
			} else if (instance.currentLevel.gameType == "checkpoints") {
				gameTypeHandler = new CheckPointsType();
				gameTypeHandler.gameStart();
			} else if (instance.currentLevel.gameType == "jump") {
				gameTypeHandler = new JumpType();
				gameTypeHandler.gameStart();
			} else if (instance.currentLevel.gameType == "free") {
				gameTypeHandler = new FreeType();
				gameTypeHandler.gameStart();
			} else {
				// no type of game
			}

			if(instance.currentLevel.gameType != "free") {
				NativeController.trackEvent("Level Start " + Registry.getSelectedVehicle() + " " + currentLevel.id);
			}
		} catch (System.Exception e) {
			Debug.LogError("awake game failed " + e.ToString());
		}

		MusicScript.pause();
	}

	public void timerFinished() {
		gameTypeHandler.timerFinished();
	}

	public void enterPositionEvent(string info) {
		gameTypeHandler.enterPositionEvent(info);
	}

	public void registerCheckpoint() {
		gameTypeHandler.registerCheckpoint();
	}

	/// <summary>
	/// A second win call returns here. A win after doDeathAction still passes, because isWin is
	/// still false.
	/// </summary>
	public void doWinAction() {
		if (isGameFinished && isWin) {
			return;
		}
		
		isGameFinished = true;
		isWin = true;
		
		int starsCountToReceive = gameTypeHandler.calculateLevelStars();
		
		SoundEffects.instance.playSound(SoundEffects.instance.winSound);
		
		// Only a better result changes the totals. The total grows by the difference: with 10
		// stars in total, 1 stored for this level and 3 earned now, the total becomes 12.
		if (starsCountToReceive > PlayerModel.instance.getLevelStars(Registry.getSelectedVehicle(), currentLevel.id)) {
			int oldStarsCount = PlayerModel.instance.getTotalStars();
			
			PlayerModel.instance.setTotalStars(
				PlayerModel.instance.getTotalStars() 
				+ starsCountToReceive 
				- PlayerModel.instance.getLevelStars(
					Registry.getSelectedVehicle(), 
					currentLevel.id
				)
			);
			PlayerModel.instance.setLevelStars(Registry.getSelectedVehicle(), currentLevel.id, starsCountToReceive);
			
			int newStarsCount = PlayerModel.instance.getTotalStars();
			// The totals from before and after the change let Vehicles find a vehicle whose
			// threshold was crossed by this win.
			Vehicle vehicleUnlocked = Vehicles.instance.getUnlockedVehicle(oldStarsCount, newStarsCount);
			if (vehicleUnlocked != null) {
				PlayServiceUtilScript.reportAchievement(vehicleUnlocked.achievementName);
				gameInfo += "New Achievement: " + vehicleUnlocked.name + "\n";
				NativeController.trackEvent("Unlocked " + vehicleUnlocked.name);
			}
			
			PlayServiceUtilScript.submitScore(newStarsCount);
			
			// Each PlayerPrefs flag makes its achievement report only once, at 15, 60 and 135
			// total stars.
			if (newStarsCount >= 15 && PlayerPrefs.GetInt("achievement_professional", 0) == 0) {
				PlayServiceUtilScript.reportAchievement("achievement_professional");
				gameInfo += "New Achievement: Professional \n";
				PlayerPrefs.SetInt("achievement_professional", 1);
			}

			if (newStarsCount >= 60 && PlayerPrefs.GetInt("achievement_champion", 0) == 0) {
				PlayServiceUtilScript.reportAchievement("achievement_champion");
				gameInfo += "New Achievement: Champion \n";
				PlayerPrefs.SetInt("achievement_champion", 1);
			}

			if (newStarsCount >= 135 && PlayerPrefs.GetInt("achievement_absolute_champion", 0) == 0) {
				PlayServiceUtilScript.reportAchievement("achievement_absolute_champion");
				gameInfo += "New Achievement: Absolute Champion \n";
				PlayerPrefs.SetInt("achievement_absolute_champion", 1);
			}

			if (!RateUsUtil.isRatingDone() && newStarsCount > 8) {
				RateUsUtil.showDialog();
			}
			
			NativeController.trackEvent("Level Win " + Registry.getSelectedVehicle() + " " + currentLevel.id);
		} else {
			NativeController.trackEvent("Level Win Again " + Registry.getSelectedVehicle() + " " + currentLevel.id);
		}
	}

	/// <summary>
	/// Any earlier finish blocks this call, so only the first failure reason is kept.
	/// </summary>
	public void doDeathAction(string reason) {
		if (isGameFinished) {
			return;
		}

		isGameFinished = true;
		failureReason = reason;
		SoundEffects.instance.playSound(SoundEffects.instance.deathSound);
		NativeController.trackEvent("Level Loose " + Registry.getSelectedVehicle() + " " + currentLevel.id);
	}

	public static void showHint(string hint) {

	}

	/// <summary>
	/// It returns true when the level has either a time limit or a good finish time.
	/// </summary>
	public bool isTimeTrackerNeeded() {
		if(currentLevel == null) {
			return false;
		}

		if (currentLevel.gameTimeLimit != 0 || currentLevel.goodFinishTime != 0) {
			return true;
		}

		return false;
	}

	public void setCurrentLevel(int id) {
		currentLevel = Levels.instance.getByIndex(id);
	}

	public void setCurrentLevel(Level level) {
		currentLevel = level;
	}

	/// <summary>
	/// If no level is set, it loads defaultLevel from the group of the selected or saved vehicle.
	/// If that load throws, it still returns null.
	/// </summary>
	public Level getCurrentLevel() {
		if (currentLevel == null) {
			try {
				Debug.Log(Registry.getSelectedOrSavedVehicle());
				Levels.instance.setGroup(Registry.getSelectedOrSavedVehicle());
				currentLevel = Levels.instance.getByIndex(defaultLevel);
			} catch (System.Exception e) {
				Debug.LogWarning ("default level loading failed " + e.ToString());
			}
		}
		return currentLevel;
	}

	/// <summary>
	/// It returns the display name of the next level, or an empty string.
	/// </summary>
	public string getNextLevelName() {
		Level nextLevel = Levels.instance.getByIndex(getCurrentLevel().id + 1);
		// A missing next level, or one with id 6, ends the group. The next vehicle is then offered
		// only if the total stars reach its minStarsToUnlock.
		if (nextLevel == null || nextLevel.id == 6) {
			//try to look from the next vehicle

			Vehicle nextVehicle = Vehicles.instance.getByIndex(Vehicles.instance.getByName(Registry.getSelectedVehicle()).id+1);
			if (nextVehicle == null) {
				// looks like this is the last vehicle in the list...
				return string.Empty;
			}
			
			if (nextVehicle.minStarsToUnlock <= PlayerModel.instance.getTotalStars()) {
				return nextVehicle.name + " - Level 1";
			} else {
				return string.Empty;
			}
		} else {
			// The next index is id + 1 and the shown number is one more: a current id of 2 gives
			// "Level 4".
			return Registry.getSelectedVehicle() + " - Level " + (getCurrentLevel().id + 2);
		}
	}

	/// <summary>
	/// It uses the same end-of-group rule as getNextLevelName but does not check minStarsToUnlock.
	/// When there is no next vehicle, currentLevel stays as it is.
	/// </summary>
	public void setToNextLevel() {
		Level nextLevel = Levels.instance.getByIndex(getCurrentLevel().id+1);
		if (nextLevel == null || nextLevel.id == 6) {
			// try to look from the next vehicle
			Vehicle nextVehicle = Vehicles.instance.getByIndex(Vehicles.instance.getByName(Registry.getSelectedVehicle()).id+1);
			if (nextVehicle == null) {
				// looks like this is the last vehicle in the list...
				return;
			}

			// It switches the selected vehicle and the level group so that index 0 is read from
			// the new vehicle's levels.
			Registry.setSelectedVehicle(nextVehicle.name);

			Levels.instance.setGroup(nextVehicle.name);
			nextLevel = Levels.instance.getByIndex(0);

			currentLevel = nextLevel;
		} else {
			currentLevel = nextLevel;
		}
	}
}
