using UnityEngine;

public class HintClose : MonoBehaviour {
	// Use this for initialization
	void Start () {
		G.isShowHint = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Clears the flags set by Start and the hint buttons, then drops the panel.
	/// </summary>
	void HitRoutine() {
		G.isShowHint = false;
		G.isBackPause = false;
		G.isPushHintAnswer = false;
		Destroy (transform.parent.gameObject);
	}
}
