using UnityEngine;

public class ButtonItem5 : MonoBehaviour {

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
		// Toggles item 5; 5 is also the last valid index of PopupItemShow.popItem.
		if (G.itemSelect != 5) {
			G.itemSelect = 5;
		} else {
			G.itemSelect = 0;
		}
	}
}
