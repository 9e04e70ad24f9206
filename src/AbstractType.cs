/// <summary>
/// Base of the game-type handlers; GameManager passes each round's events to the current one.
/// </summary>
public abstract class AbstractType {
	public abstract void gameStart();

	public abstract void checkWin();

	public abstract void timerFinished();

	public abstract void enterPositionEvent(string info);

	public abstract int calculateLevelStars();

	/// <summary>
	/// Called for each checkpoint whatever the type; only types that count checkpoints use it.
	/// </summary>
	public virtual void registerCheckpoint() {

	}
}
