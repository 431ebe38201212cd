using UnityEngine;

public class HintText : MonoBehaviour {

	public GUISkin skin ;

	// Use this for initialization
	void Start () {
		G.isShowHint = true;
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Stays hidden until G.isGameStart; Update never hides it again.
		if (G.isGameStart) {
			renderer.enabled = true;
		}
	}

	void HitRoutine() {
		G.isShowHint = false;
		G.isBackPause = false;
		G.isPushHintAnswer = false;
		Destroy (gameObject);
	}
}
