// Stand-in for the native share plug-in (Intent): not the plug-in. It records the text and address shared.
using UnityEngine;

public static class Intent
{
	public static void Share(string text, string url) { Engine.Event("share: " + text + " " + url); }
}
