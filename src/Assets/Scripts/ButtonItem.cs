using UnityEngine;

public class ButtonItem : MonoBehaviour {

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
		// Tapping the selected item clears the selection to 0; otherwise selects item 1.
		if (G.itemSelect != 1) {
			G.itemSelect = 1;
		}else{
			G.itemSelect = 0;
		}
		
	}
}
