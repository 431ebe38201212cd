/*
 * Start flags the answer as shown; a tap clears those flags and closes the parent dialog.
 */
using UnityEngine;

public class AnsClose : MonoBehaviour {
	// Use this for initialization
	void Start () {
		G.isShowAnswer = true;
		G.isHint = true;
	}
	
	void HitRoutine() {
		G.isBackPause = false;
		G.isShowAnswer = false;
		G.isPushHintAnswer = false;
		Destroy (transform.parent.gameObject);
	}
}
