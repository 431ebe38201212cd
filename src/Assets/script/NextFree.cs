/*
 * Removes itself in test mode. Otherwise a hit spawns SelectFree at z -11 and destroys the parent
 * object.
 */
using UnityEngine;

public class NextFree : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (G.isTestMode)
        {
            Destroy(this.gameObject);
        }
    }

    void HitRoutine() {
        GameObject prefab = Instantiate(Resources.Load("Prefabs/SelectFree")) as GameObject;
        prefab.transform.position = new Vector3(0, 0, -11);
        Destroy(transform.parent.gameObject);
	}
}
