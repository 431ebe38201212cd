using UnityEngine;

public class AnsPage : MonoBehaviour {
	public GameObject ans;

	// Use this for initialization
	void Start () {
		G.isShowAnswer = true;
		G.isHint = true;
		// Loads the answer image named "stage" plus the current stage, e.g. stage3.
		ans.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("stage" + G.stage);
	}

	// Update is called once per frame
	void Update () {
	}
	
	void HitRoutine() {
	}
}
