/*
 * A racing level is won at the finish and lost when the time runs out. Stars depend on the time
 * since gameStartTime: with goodFinishTime 60, a finish within 60 gives 3, within 75 gives 2, and
 * anything later gives 1.
 */
using UnityEngine;

public class RacingType : AbstractType {

	public override void gameStart() {

	}

	public override void checkWin() {

	}

	public override void timerFinished() {
		GameManager.instance.doDeathAction("TIME PASSED");
	}

	public override void enterPositionEvent (string info) {
		if (info == "finish") {
			GameManager.instance.doWinAction();
		} 
	}

	public override int calculateLevelStars () {
		if (Time.time - GameManager.instance.gameStartTime <= GameManager.instance.getCurrentLevel().goodFinishTime) {
			return 3;
		} else if (Time.time - GameManager.instance.gameStartTime <= GameManager.instance.getCurrentLevel().goodFinishTime * 1.25f) {
			return 2;
		} else {
			return 1;
		}
	}
}
