// Stand-in for the CAReward offer-wall SDK (CAReward): not the ad service. It records the wall and shows none.
using UnityEngine;

public static class CAReward
{
	public static void OpenWall() { Engine.Event("ad: CAReward offer wall"); }
}
