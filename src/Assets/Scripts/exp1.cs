/*
 * At Start, picks sprite[0], [1] or [2] from the Japanese, English or Pekin flag, and a later true
 * flag wins if several are set. A tap spawns exp at z -9.5 and destroys this object.
 */
using UnityEngine;

public class exp1 : MonoBehaviour {
	public GameObject exp;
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
		Instantiate(exp, new Vector3(0, 0, -9.5f), Quaternion.identity);
		Destroy(gameObject);
	}
}
