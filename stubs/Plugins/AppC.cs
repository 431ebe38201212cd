// Stand-in for the AppC ad and purchase SDK (AppC): not the service. Init records itself; a purchase is
// answered unpaid and buys nothing.
using UnityEngine;

public class AppC
{
	public static AppC ins = new AppC();

	public void Init() { Engine.Event("ad: AppC init"); }
	public void Purchase(int item) { Engine.Event("purchase " + item + ": not paid"); }
}
