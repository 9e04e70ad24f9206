/*
 * A jump level is won on reaching the finish and lost when the time runs out. It gives 3 stars on
 * every win, and its gameStart and checkWin do nothing.
 */
using UnityEngine;

public class JumpType : AbstractType {

	public override void gameStart () {

	}

	public override void checkWin () {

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
		return 3;
	}
}
