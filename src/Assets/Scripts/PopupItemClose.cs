/*
 * A tap destroys the scene object named PopupItem(Clone).
 */
using UnityEngine;

public class PopupItemClose : MonoBehaviour {

	void HitRoutine() {
		Destroy (GameObject.Find ("PopupItem(Clone)"));
	}
}
