/*
 * After a tap, asks in a select dialog whether to refresh hint tickets. When the callback reports
 * false, it logs in again through TestServer and reports how many tickets were added.
 */
using UnityEngine;
using System.Collections;

public class PopupHint : MonoBehaviour {

	void HitRoutine() {
		if (G.isBackPause || G.isResult ||G.isContinue) {
			return;
		}
		StartCoroutine (Wait ());
	}

	IEnumerator Wait() {
		// 0 means there is no answer yet. The callback sets 1 for true and 2 for false, and the
		// loop below polls until the value changes.
		int selected = 0;
		DialogManager.Instance.SetLabel ("no", "yes", "close");
		DialogManager.Instance.ShowSelectDialog ("Is renewal of an hintticket carried out?\nヒントチケットを更新しますか？", (bool isRes) =>
			                                        {
			if(isRes)
				selected = 1;
			else
				selected = 2;
		});
		while(selected == 0) {
			yield return null;
		}
		if(selected == 2) {
			// The balance is saved before login so the difference shows what the refresh added;
			// for example, old 3 and current 8 reports 5.
			int old = TestServer.ins.Chip;
			yield return new WaitForSeconds (0.5f);
			yield return StartCoroutine (TestServer.ins.Login ());
			while (TestServer.ins.Loading) {
				yield return null;
			}
			int current = TestServer.ins.Chip;
			Debug.Log ("currenct and old : " + current + "," + old);
			if (current == old) {
				DialogManager.Instance.ShowSubmitDialog ("There is no hintticket which can be added. \n追加できるヒントチケットはありません", (bool isRes) =>
				                                         {
				});

			} else {
				int temp = Mathf.Abs(current - old);
				DialogManager.Instance.ShowSubmitDialog ("" + temp + " The hintticket was added\n" + temp + " ヒントチケットを追加しました", (bool isRes) =>
				                                         {
				});
			}
		}
	}
}
