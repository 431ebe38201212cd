using UnityEngine;

public class Continue : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void HitRoutine() {
		// ゲーム再開の処理
		G.stage--;
		// G.stage drops by one, e.g. 5 to 4, before Loading runs.
		G.isContinue = false;
		Application.LoadLevel("Loading");
	}
}
