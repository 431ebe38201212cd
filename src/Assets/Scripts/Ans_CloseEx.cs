using UnityEngine;

public class AnsCloseEx : MonoBehaviour {
	public GameObject exp;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void HitRoutine() {
		G.isBackPause = false;
		G.isExplain = false;
		G.isExplained = true;

		// Depends on the clone name of the ExPage prefab.
		Destroy(GameObject.Find("ExPage(Clone)"));
	}
}
