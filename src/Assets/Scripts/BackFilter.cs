/*
 * HitRoutine is empty, so taps on this object do nothing.
 */
using UnityEngine;

public class BackFilter : MonoBehaviour {	
	void HitRoutine(){
	}

}
