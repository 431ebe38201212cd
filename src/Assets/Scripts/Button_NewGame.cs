using UnityEngine;


public class ButtonNewGame : MonoBehaviour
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
		if (G.isAdmobShowing) {
			return;
		}
		// ゲームスタートの処理
		G.stage = 0;

		// G.stage is reset to 0 before the Loading scene starts.
		G.isDestroyTitle = true;
		Application.LoadLevel("Loading");
	}
}
