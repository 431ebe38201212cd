/*
 * At Start, stops the current sound, then plays a random one of four sounds and shows the bg
 * sprite at the same index.
 */
using UnityEngine;
using System;

public class ContinueRandom : MonoBehaviour {
	
	public Sprite[] bg;
	
	// Use this for initialization
	void Start () {
		// The integer Range excludes 4, so n is 0 to 3.
		int n= UnityEngine.Random.Range(0,4);
		SoundManager.Instance.StopSE();
		
		int[] s = { 34, 38, 22, 36 };
		SoundManager.Instance.PlaySE (s [n]);
		GetComponent<SpriteRenderer> ().sprite = bg[n];
	}
}
