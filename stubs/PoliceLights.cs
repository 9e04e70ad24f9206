// Stands in for the light bar of the third-party bike asset: only whether it is switched on.
using UnityEngine;

public class PoliceLights : MonoBehaviour {
	public bool activeLight;
}
