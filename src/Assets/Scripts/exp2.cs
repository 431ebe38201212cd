using UnityEngine;

public class exp2 : MonoBehaviour {

	public Sprite[] sprite = new Sprite[3];
	// Use this for initialization
	void Start () {
		
		if(G.isJapanese) {
			GetComponent<SpriteRenderer>().sprite = sprite[0];
		}
		
		if(G.isEnglish) {
			GetComponent<SpriteRenderer>().sprite = sprite[1];
		}
		
		if(G.isPekin) {	
			GetComponent<SpriteRenderer>().sprite = sprite[2];
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void HitRoutine() {
		// Destroy is deferred to frame end, so setting the flag afterwards still runs.
		Destroy(gameObject);
		G.isExplained = true;
	}
}
