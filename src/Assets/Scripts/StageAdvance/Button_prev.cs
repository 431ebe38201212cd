using UnityEngine;

/// <summary>
/// Defines no HitRoutine, and its lifecycle methods are empty.
/// </summary>
public class ButtonPrev : MonoBehaviour {	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
