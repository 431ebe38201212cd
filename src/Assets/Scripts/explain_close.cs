using UnityEngine;

public class explain : MonoBehaviour {	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void HitRoutine() {
		// Unpauses before removing itself, like the other close buttons.
		G.isBackPause = false;	
		Destroy(gameObject);
	}
}
