/*
 * Runs an offroad level whose checkpoint total is not fixed: each checkpoint registered through
 * GameManager.registerCheckpoint adds one. Passing a checkpoint only counts it and refreshes the
 * "passed/registered" text. The win is checked only at the finish, and it needs passed to reach
 * registered. With 3 registered and 2 passed, reaching the finish does nothing, while with none
 * registered the finish wins at once. Stars use the time left, as for checkpoint levels.
 */
using UnityEngine;

public class OffroadType : AbstractType {

	public int registeredCheckpointsCount;
	public int passedCheckpointsCount;

	public override void gameStart() {

	}
	
	public override void registerCheckpoint() {
		registeredCheckpointsCount++;
		GameManager.instance.checkPointInfo = passedCheckpointsCount + "/" + registeredCheckpointsCount;
	}
	
	public override void checkWin() {
		if (passedCheckpointsCount >= registeredCheckpointsCount) {
			GameManager.instance.doWinAction();
		}
	}

	public override void timerFinished() {
		GameManager.instance.doDeathAction("TIME PASSED");
	}

	public override void enterPositionEvent (string info) {
		if (info == "finish") {
			checkWin();
		} else if (info == "checkpoint") {
			SoundEffects.instance.playSound(SoundEffects.instance.checkPointSound);
			passedCheckpointsCount ++;
			GameManager.instance.checkPointInfo = passedCheckpointsCount + "/" + registeredCheckpointsCount;
		} 
	}

	public override int calculateLevelStars () {
		if (GameManager.instance.timerTime >= GameManager.instance.getCurrentLevel().goodFinishTime) {
			return 3;
		} else if (GameManager.instance.timerTime >= GameManager.instance.getCurrentLevel().goodFinishTime * 0.65) {
			return 2;
		} else {
			return 1;
		}
	}
}
