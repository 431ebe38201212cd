// Stand-in for the iAd plug-in object (iAD): not the ad service. It records the ads that it is asked for
// and shows none; after the exit ad the game quits.
using UnityEngine;

public class iAD : MonoBehaviour
{
	public static iAD instance;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		G.initFinishedPrefab++;
	}

	public void interstitial() { Engine.Event("ad: interstitial"); }

	public void interstitialExit()
	{
		Engine.Event("ad: exit interstitial");
		Application.Quit();
	}
}
