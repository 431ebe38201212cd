/*
 * Hides the directly attached children tagged StageButton at start, then shows them again on every
 * frame while G.isGameStart is true.
 */
using UnityEngine;

public class GamePlayBehind : MonoBehaviour {

	// Use this for initialization
	void Start () {
        foreach (Transform child in transform)
        {
            if (child.tag == "StageButton")
            {
                child.gameObject.SetActive(false);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(G.isGameStart)
        {
            // Iterating a Transform visits only direct children, so tagged objects nested deeper
            // are never toggled.
            foreach (Transform child in transform)
            {
                if (child.tag == "StageButton")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }	
	}
}
