/*
 * A tap selects English and clears the other language flags. Update shows full alpha while English
 * is selected and 0.3 otherwise.
 */
using UnityEngine;

public class ButtonEnglish : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		if (G.isEnglish) {
			GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}else{
			GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.3f);
		}
	}
	
	void HitRoutine() {
		G.isJapanese = false;
		G.isEnglish = true;
		G.isPekin = false;
	}
}
