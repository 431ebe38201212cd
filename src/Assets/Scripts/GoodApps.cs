using UnityEngine;

public class GoodApps : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		}
		
		void HitRoutine() {
			// Both branches open the same page, so test mode changes nothing here.
			if (G.isTestMode) {
				Application.OpenURL ("http://studio-apps.example/app_link/app_list1.php");
			} else {
				Application.OpenURL ("http://studio-apps.example/app_link/app_list1.php");
			}
		}
		}
