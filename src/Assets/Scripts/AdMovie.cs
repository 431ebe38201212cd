/*
 * A tap sends GetShowOffers to a scene object found by name; test mode removes this object.
 */
using UnityEngine;

public class AdMovie : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (G.isTestMode) {
			Destroy (gameObject);
		}
	}

	void HitRoutine() {
		GameObject.Find ("TapjoyPlugin").SendMessage ("GetShowOffers");
	}
}
