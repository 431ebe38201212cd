/*
 * AnimationInit loads five sprites, shows the first and leaves n at 1. Each AnimationChange then
 * shows sprite[n] and advances n. Update hides the renderer while G.isIndooorsShow is false.
 */
using UnityEngine;

public class OpenIndooors : MonoBehaviour {

	public int n;
	public Sprite[] sprite;
	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!G.isIndooorsShow) {
			renderer.enabled = false;
		}
	}

	public void AnimationInit (){
		sprite = new Sprite[5];
		for (int i = 0; i < 5; i++) {
			sprite [i] = Resources.Load<Sprite>("Img/OpenInDooors/img"+ ( i + 1 ));
		}
		n = 0;
		sr.sprite = sprite [0];
		n++;
	}

	public void AnimationChange() {

		sr.sprite = sprite [n];
		n++;
	}
}
