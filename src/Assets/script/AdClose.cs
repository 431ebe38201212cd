/*
 * On a hit, clears G.isPushHintAnswer and waits for TestServer's Login to finish. It then spawns
 * the SelectHint prefab and removes the parent object.
 */
using UnityEngine;
using System.Collections;

public class AdClose : MonoBehaviour {

	void HitRoutine () {

        G.isPushHintAnswer = false;
        StartCoroutine(wait());

        
    }
    IEnumerator wait()
    {
        yield return StartCoroutine(TestServer.ins.Login());

        Instantiate(
            Resources.Load("Prefabs/SelectHint"),
            new Vector3(0, 0, -11),
            Quaternion.identity);

        Destroy(transform.parent.gameObject);
    }
}
