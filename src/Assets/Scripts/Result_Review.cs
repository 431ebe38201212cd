/*
 * A tap opens G.reviewURL unless G.isAdmobShowing is set.
 */
using UnityEngine;

public class ResultReview : MonoBehaviour {
	void HitRoutine() {
		if (G.isAdmobShowing) {
			return;
		}
		Application.OpenURL (G.reviewURL);
	}
}
