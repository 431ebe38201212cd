using UnityEngine;


public class ToTitle : MonoBehaviour
	{
	// Use this for initialization
	void Start () 
		{		
		}
	
	// Update is called once per frame
	void Update () 
{
		}
		

	/// <summary>
	/// Loads Title directly; no flags are reset here.
	/// </summary>
	void HitRoutine() {
		Application.LoadLevel("Title");
	}
	
}
