/*
 * On tap, unless a pause, result or continue screen is active, swaps to the pressed sprite for 0.2
 * seconds and opens the app-list page.
 */
using UnityEngine;
using System.Collections;

public class OtherApps : MonoBehaviour {
	
	public Sprite[] sp = new Sprite[2];
	
	private SpriteRenderer sr;
	
	// Use this for initialization
	void Start () {
		// This must be set before any tap, since wait uses sr.
		sr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void HitRoutine() {
		if (G.isBackPause || G.isResult || G.isContinue) {
			return;
		}
		StartCoroutine (wait ());
		Application.OpenURL("http://studio-apps.example/app_link/app_list1.php");
	}
	
	IEnumerator wait(){
		sr.sprite = sp [1];
		yield return new WaitForSeconds (0.2f);
		sr.sprite = sp [0];
	}
}
