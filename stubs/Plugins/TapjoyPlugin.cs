// Stand-in for the Tapjoy plug-in object (TapjoyPlugin): not the ad service. It records the offer walls
// that it is asked to show and shows none.
using UnityEngine;

public class TapjoyPlugin : MonoBehaviour
{
	void Awake()
	{
		gameObject.name = "TapjoyPlugin";
		DontDestroyOnLoad(gameObject);
		G.initFinishedPrefab++;
	}

	void GetShowOffers() { Engine.Event("ad: Tapjoy offers"); }
}
