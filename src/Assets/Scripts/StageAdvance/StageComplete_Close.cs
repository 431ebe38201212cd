/*
 * A tap on this object loads the Title scene.
 */
using UnityEngine;

public class StageCompleteClose : MonoBehaviour {
    void HitRoutine(){
		Application.LoadLevel("Title");
    }
}
