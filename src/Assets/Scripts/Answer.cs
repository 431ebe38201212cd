/*
 * A tap calls TestServer.SubChip(10), waits for a result, and swaps the parent dialog for a prefab
 * picked from list.
 */
using UnityEngine;
using System.Collections;

public class Answer : MonoBehaviour {

	string[] list = {"ShowAnswer", "SelectFree", "SelectPurchase"};

	void HitRoutine() {
		// G.isPushHintAnswer blocks a second tap while the request is running.
		if (G.isPushHintAnswer) {
			return;
		}
		G.isPushHintAnswer = true;
		StartCoroutine (wait ());
	}

	IEnumerator wait() {
		yield return StartCoroutine (TestServer.ins.SubChip (10));
		while (TestServer.ins.Res == 0) {
			yield return null;
		}
		// Res 1 loads SelectFree; any other nonzero result loads ShowAnswer.
		int tmp = 0;
		if (TestServer.ins.Res == 1) {
			tmp = 1;
		}
		Instantiate (Resources.Load ("Prefabs/" + list[tmp]), new Vector3 (0f, 0f, -40f), Quaternion.identity);
		Destroy (transform.parent.gameObject);
	}
}
