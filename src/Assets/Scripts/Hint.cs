/*
 * Gates hints behind a review. Until the stored isreview value is 1, a tap shows a dialog whose
 * callback stores 1 and opens G.reviewURL. After that, a tap pauses the game, opens the hint
 * selector and, for type 0, flashes the pressed sprite.
 */
using UnityEngine;
using System.Collections;

public class Hint : MonoBehaviour {
	
	public int type;

	public Sprite[] sp = new Sprite[2];

	private SpriteRenderer sr;

	private int isReview;
	
	// Use this for initialization
	void Start () {
		// Only type 0 caches its SpriteRenderer, which is why only type 0 starts wait.
		if (type == 0) {	
			sr = GetComponent<SpriteRenderer> ();
			sr.sprite = sp [0];
		}
		// A missing key is written as 0, so later reads find it.
		if (PlayerPrefs.HasKey ("isreview")) {
			isReview = PlayerPrefs.GetInt ("isreview");
		} else {
			isReview = 0;
			PlayerPrefs.SetInt("isreview", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void HitRoutine() {
		if (G.isBackPause) {
			return;
		}
		if (isReview != 1) {
			DialogManager.Instance.SetLabel ("レビューに飛ぶ", "レビューに飛ぶ", "レビューに飛ぶ");
			DialogManager.Instance.ShowSubmitDialog ("ヒントを見るためにレビューを書いてください！", (bool isRes) => {
				isReview = 1;
				PlayerPrefs.SetInt("isreview", 1);
				Application.OpenURL(G.reviewURL);
			});
			return;
		}
		G.isBackPause = true;
		G.isPushHintAnswer = false;
		Instantiate (Resources.Load ("Prefabs/SelectHint"), new Vector3 (0, 0, -11), Quaternion.identity);
		
		if (type == 0) {
			StartCoroutine (wait());
		}
	}

	IEnumerator wait(){
		sr.sprite = sp [1];
		yield return new WaitForSeconds (0.5f);
		sr.sprite = sp [0];
	}
}
