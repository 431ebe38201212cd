using UnityEngine;

public class IndicatorBG : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The collider is enabled here, but both tap handlers are empty.
		GetComponent<BoxCollider2D> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void PushButton() {
	}

	public void HitRoutine() {
	}
}
