/*
 * On tap, unless a pause, result or continue screen is active, starts a 0.2-second pressed-sprite
 * swap and loads the Select scene. Update keeps setting the normal sprite every frame.
 */
using UnityEngine;
using System.Collections;


public class StageSelect : MonoBehaviour {
	
	public Sprite[] sp = new Sprite[2];
	
	private SpriteRenderer sr;
	
	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		sr.sprite = sp [0];
	}
	
	void HitRoutine() {
		if (G.isBackPause || G.isResult || G.isContinue) {
			return;
		}
		StartCoroutine (wait ());
		Application.LoadLevel("Select");
	}
	
	IEnumerator wait(){
		sr.sprite = sp [1];
		yield return new WaitForSeconds (0.2f);
		sr.sprite = sp [0];
	}
}
