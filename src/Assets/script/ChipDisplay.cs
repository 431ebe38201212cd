using UnityEngine;
 
public class ChipDisplay : MonoBehaviour
{
	TextMesh tm;
 
	// Use this for initialization
	void Start ()
	{
		tm = GetComponent<TextMesh>();
    }
     

	// Update is called once per frame
	void Update ()
	{
        // The chip count shows only once the game has started; otherwise the text is cleared every
        // frame.
        if (G.isGameStart)
        {
            tm.text = "" + TestServer.ins.Chip;
        }
        else
        {
            tm.text = "";
        }
	}
}
