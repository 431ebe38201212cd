/*
 * Shows the first window sprite in test mode and the second otherwise, so the array needs both
 * entries.
 */
using UnityEngine;

public class BGAdPage : MonoBehaviour {

    public Sprite[] window = new Sprite[2];
	
	void Start()
    {
        if (G.isTestMode)
        {
            GetComponent<SpriteRenderer>().sprite = window[0];
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = window[1];

        }
    }
}
