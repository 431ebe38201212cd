/*
 * On tap, shows the indicator for two seconds and passes a message with G.reviewURL to
 * Intent.Share. It sends the game-over text when G.isContinue is set and the clear text otherwise.
 */
using UnityEngine;
using System;

public class ResultShare : MonoBehaviour {
	public GameObject indicator;
	private GameObject clone;

	string share_message_continue    = "[ Horror Tower ] GameOver… Stage " + "%stage";
	string share_message_clear    = "[ Horror Tower ] Stage " + "%stage" + " Completed!!";

	void HitRoutine() {
		clone = Instantiate (indicator) as GameObject; 
		Destroy (clone, 2);

		int n = G.stage;
		// The stage number is capped at G.MAXSTAGE, so the message never shows a higher stage.
		if (n > G.MAXSTAGE) {
			n = G.MAXSTAGE;
		}
		share_message_continue = share_message_continue.Replace("%stage", "" + n);
		share_message_clear = share_message_clear.Replace("%stage", "" + n);

		if (G.isContinue) {
			Intent.Share(share_message_continue, G.reviewURL);
		} else {
			Intent.Share(share_message_clear, G.reviewURL);
		}
	}
}
