/*
 * On tap, shows the indicator for three seconds and calls CAReward.OpenWall. It does nothing in
 * test mode or while the shared G.isTapjoyShowing flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdWall : MonoBehaviour {
	public GameObject indicator;
	private GameObject clone;

	// Use this for initialization
	void Start () {
		if (G.isTestMode) {
			Destroy (gameObject);
		}
	}

	void HitRoutine() {
		if (G.isTapjoyShowing) {
			return;
		}
		if (G.isTestMode) {
			return;
		}
		StartCoroutine (wait ());
	}

	IEnumerator wait(){
		// The flag blocks further taps from any AdWall for three seconds, then clears.
		G.isTapjoyShowing = true;
		clone = Instantiate (indicator, new Vector3 (0, 0, -10), Quaternion.identity) as GameObject; 
		Destroy (clone, 3);
		CAReward.OpenWall ();
		yield return new WaitForSeconds (3f);
		G.isTapjoyShowing = false;
	}
}
