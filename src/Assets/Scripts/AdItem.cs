/*
 * Turns a tap into either the hint-selector popup or a purchase of item, depending on the Chip
 * balance that TestServer reports after logging in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdItem : MonoBehaviour {
	public GameObject indicator;
	private GameObject clone;

	public GameObject hint;

	public int item;

	// Use this for initialization
	void Start () {
		if (G.isAndroidAd) {
			Destroy (gameObject);
		}
		GetComponent<BoxCollider2D> ().enabled = true;
	}
	
	private void HitRoutine() {
		// The collider stays off until Wait finishes its check, so repeat taps cannot start a
		// second login.
		GetComponent<BoxCollider2D> ().enabled = false;
		StartCoroutine (Wait ());
	}

	IEnumerator Wait() {
		yield return StartCoroutine (TestServer.ins.Login ());
		yield return new WaitForSeconds (0.5f);
		if(TestServer.ins.Chip >= 10){
			G.isPushHintAnswer = false;
			Instantiate(Resources.Load("Prefabs/SelectHint"), new Vector3(0f, 0f, -11f), Quaternion.identity);
			// Destroys the parent, which closes the whole dialog this item sits in.
			Destroy (transform.parent.gameObject);
		} else {
		GetComponent<BoxCollider2D> ().enabled = true;
		clone = Instantiate (indicator, new Vector3 (0, 0, -10), Quaternion.identity) as GameObject; 
		Destroy (clone, 3);
		yield return new WaitForSeconds (1f);
		AppC.ins.Purchase (item);
		}
	}
}
