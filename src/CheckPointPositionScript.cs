using UnityEngine;

public class CheckPointPositionScript : MonoBehaviour {
	void Start() {
		// Each checkpoint adds itself to the level's total.
		GameManager.instance.registerCheckpoint();
	}

	void OnTriggerEnter(Collider collider) {
		if (LayerMask.LayerToName(collider.gameObject.layer) == "Player") {
			GameManager.instance.enterPositionEvent("checkpoint");
		}
	}
}
