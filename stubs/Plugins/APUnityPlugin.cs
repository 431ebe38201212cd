// Stand-in for the app-promotion wall plug-in (APUnityPlugin): not the ad service. It records the wall
// and shows none.
using UnityEngine;

public static class APUnityPlugin
{
	public static void ShowAppliPromotionWall(string orientation, bool option1, bool option2)
	{
		Engine.Event("ad: promotion wall " + orientation);
	}
}
