using UnityEngine;

public class ButtonOtherApps : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	}

	public void HitRoutine() {
		// Same app list page that GoodApps and OtherApps open.
		Application.OpenURL ("http://studio-apps.example/app_link/app_list1.php");
	}
}
