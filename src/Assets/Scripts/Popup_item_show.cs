/*
 * Loads the sprite named common plus popItem[G.itemSelect], then resets the selection to 0.
 */
using UnityEngine;

public class PopupItemShow : MonoBehaviour {
	public int[] popItem = {0, 608, 561, 631, 630, 624};

	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("common" + popItem [G.itemSelect]);
		G.itemSelect = 0;
	}
}
