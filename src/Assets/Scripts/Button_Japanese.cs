/*
 * A tap selects Japanese and clears the other language flags. Update shows full alpha while
 * Japanese is selected and 0.3 otherwise.
 */
using UnityEngine;

public class ButtonJapanese : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		if (G.isJapanese) {
			GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}else{
			GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.3f);
		}
	}
	
	void HitRoutine() {
		G.isJapanese = true;
		G.isEnglish = false;
		G.isPekin = false;
	}
}
