/*
 * Runs a level won by passing the number of checkpoints the current level sets in
 * neededCheckpointsCount, with GameManager sending it events. Each "checkpoint" event plays a
 * sound, raises the count, refreshes the "passed/needed" text in GameManager.checkPointInfo and
 * checks for a win. Running out of time ends the run as a death.
 */
using UnityEngine;

public class CheckPointsType : AbstractType {

	public int passedCheckpointsCount;	

	public override void gameStart() {
		GameManager.instance.checkPointInfo = 0 + "/" + GameManager.instance.getCurrentLevel().neededCheckpointsCount;
	}

	public override void checkWin() {
		if (passedCheckpointsCount >= GameManager.instance.getCurrentLevel().neededCheckpointsCount) {
			GameManager.instance.doWinAction();
		}
	}

	public override void timerFinished() {
		GameManager.instance.doDeathAction("TIME PASSED");
	}
	
	public override void enterPositionEvent (string info) {
		if (info == "checkpoint") {
			SoundEffects.instance.playSound(SoundEffects.instance.checkPointSound);
			passedCheckpointsCount ++;
			GameManager.instance.checkPointInfo = passedCheckpointsCount + "/" + GameManager.instance.getCurrentLevel().neededCheckpointsCount;
			checkWin();
		} 
	}

	/// <summary>
	/// Stars depend on the time still left. With goodFinishTime 20: 20 or more left gives 3, 13 up
	/// to 20 gives 2, and under 13 gives 1.
	/// </summary>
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
