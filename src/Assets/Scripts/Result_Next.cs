using UnityEngine;

public class ResultNext : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void HitRoutine() {
		if (G.isAdmobShowing) {
			return;
		}
		// Sets G.isResult before Loading; StageSelect and OtherApps ignore taps while it is set.
		G.isResult = true;
		Application.LoadLevel("Loading");
	}
}
