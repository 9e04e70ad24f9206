/*
 * Each input line splits into a command word and the rest as its argument. The switch acts on the
 * registry, the level list, the game manager or the scene, and sets how many frames follow; each
 * frame is then advanced by Engine.Frame. round and room hold the current scene's handles, and
 * loading one scene clears the other, so printState reports only the live one. A command or frame
 * that throws has its message printed, and the loop carries on; a key added by hold is removed
 * again in finally.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the engine's part: reads the menus' and the player's commands, one a line, builds the
// scenes, runs frames of 1/40 s (Application.targetFrameRate) and prints the state after each.
GameScript round = null;
ShowRoom room = null;
string line;
while ((line = Console.ReadLine()) != null) {
	// At most two parts: "hold UpArrow 80" gives "hold" and "UpArrow 80".
	string[] words = line.Trim().Split(' ', 2);
	string argument = words.Length > 1 ? words[1] : string.Empty;
	// Commands other than hold and wait advance a single frame, so a pressed key is seen by
	// exactly one frame.
	int frames = 1;
	KeyCode? held = null;
	Console.WriteLine("> " + line);
	try {
		switch (words[0]) {
			case "vehicle":
				Registry.setSelectedVehicle(argument);
				Levels.instance.setGroup(argument);
				break;
			case "level":
				GameManager.instance.setCurrentLevel(int.Parse(argument));
				break;
			case "play":
				round = Scenes.loadRound();
				room = null;
				break;
			case "next":
				Console.WriteLine("next: " + GameManager.instance.getNextLevelName());
				GameManager.instance.setToNextLevel();
				break;
			case "hold":
				held = Enum.Parse<KeyCode>(argument.Split(' ')[0], true);
				frames = int.Parse(argument.Split(' ')[1]);
				Engine.held.Add(held.Value);
				break;
			case "press":
				Engine.pressed.Add(Enum.Parse<KeyCode>(argument, true));
				break;
			case "wait":
				// Seconds at 40 frames a second, truncated: "wait 0.5" runs 20 frames, while "wait
				// 0.01" gives 0.4 and runs none.
				frames = (int)(float.Parse(argument, CultureInfo.InvariantCulture) * 40);
				break;
			case "enter":
				Scenes.enter(round, argument);
				break;
			case "crash":
				Scenes.crash(round);
				break;
			case "showroom":
				room = Scenes.loadShowroom();
				round = null;
				break;
			case "left":
				GameObject.Find("BrandCircle").GetComponent<BrandCircleRotationScript>().moveToLeft();
				break;
			case "right":
				GameObject.Find("BrandCircle").GetComponent<BrandCircleRotationScript>().moveToRight();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				// continue skips both the frames and printState; finally still runs, with nothing
				// held.
				continue;
		}
		for (int i = 0; i < frames; i++) {
			Engine.Frame(1f / 40);
		}
	} catch (Exception e) {
		Console.WriteLine("cannot do that here: " + e.Message);
	} finally {
		// Without this the key would stay held into later commands, including after a throw.
		if (held != null) {
			Engine.held.Remove(held.Value);
		}
	}
	printState();
}

void printState() {
	GameManager game = GameManager.instance;
	// A null level prints empty fields through the null-conditional reads.
	Level level = game.getCurrentLevel();
	Console.WriteLine("  vehicle " + Registry.getSelectedOrSavedVehicle() + "; level " + level?.id + " " + level?.name + ", "
		+ level?.getLevelTypeName() + " in " + level?.scene);
	if (round != null) {
		Transform bike = round.cameraController.target;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  speed {0:F1} km/h; field of view {1:F1}; high speed {2}; camera {3} at {4}; police light {5}",
			Registry.vehicleSpeed, round.cameraController.GetComponent<Camera>().fieldOfView, Registry.vehicleHighSpeedParameter,
			round.cameraController.Switch, round.cameraController.transform.position, bike.GetComponent<PoliceLights>().activeLight ? "on" : "off"));
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  checkpoints {0}; timer {1:F2}; finished {2}; win {3}; failure {4}; info {5}",
			game.checkPointInfo, game.timerTime, game.isGameFinished, game.isWin, game.failureReason, game.gameInfo.Trim().Replace("\n", "; ")));
		Console.WriteLine("  stars " + PlayerModel.instance.getTotalStars() + " in all, " + PlayerModel.instance.getLevelStars(Registry.getSelectedVehicle(), level.id)
			+ " here; time scale " + Time.timeScale + "; bike audio " + (bike.GetComponent<AudioSource>().enabled ? "on" : "off"));
	}
	if (room != null) {
		int shown = 0;
		// Index of the first active child, which is the model the showroom shows.
		while (!room.transform.GetChild(shown).gameObject.activeSelf) {
			shown++;
		}
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  showroom model {0} shown; brand wheel speed {1:F2}",
			shown, GameObject.Find("BrandCircle").GetComponent<BrandCircleRotationScript>().rotationSpeed));
	}
}
