using UnityEngine;

public class ButtonItem4 : MonoBehaviour {	
	public GameObject pop;
	
	// Use this for initialization
	void Start () {
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (G.isGameStart) {
			renderer.enabled = true;
		}
	}
	
	void HitRoutine() {
		if (G.isBackPause) {
			return;
		}
		SoundManager.Instance.PlaySE (46);
		// Toggles item 4; a repeat tap resets itemSelect to 0, clearing the selection.
		if (G.itemSelect != 4) {
			G.itemSelect = 4;
		} else {
			G.itemSelect = 0;
		}
	}
}
