using UnityEngine;


public class ButtonLoadGame : MonoBehaviour 
	{	
	// Use this for initialization
	void Start () 
		{
		
		}
	
	// Update is called once per frame
	void Update () 
		{
		}

	public void HitRoutine() 
		{
		// Ignored while G.isAdmobShowing is set; no scene load happens then.
		if (G.isAdmobShowing) {
			return;
			}
		G.isDestroyTitle = true;
		Application.LoadLevel("Select");
	}
}
