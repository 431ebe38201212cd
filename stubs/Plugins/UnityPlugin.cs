// Stand-in for the native notification plug-in (UnityPlugin): not the plug-in. It records what it is told.
using UnityEngine;

public class UnityPlugin
{
	public static UnityPlugin ins = new UnityPlugin();

	public void NotifyPid(string pid, string stage) { Engine.Event("notify: pid " + pid + ", stage " + stage); }
}
