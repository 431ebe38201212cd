// Stand-in for the native dialog plug-in (DialogManager): not the plug-in. A dialog stays open, shown in
// the example player's screen print, until the player presses one of its buttons; the callback then gets
// true for the decide or submit button and false for cancel.
using System;
using System.Collections.Generic;

public class DialogManager
{
	public class Dialog
	{
		public string message, decide, cancel, close;
		public bool isSelect;
		public Action<bool> callback;
	}

	public static DialogManager Instance = new DialogManager();

	string decide = "OK", cancel = "Cancel", close = "Close";
	List<Dialog> open = new List<Dialog>();

	/// <summary>The dialog on the screen, or null.</summary>
	public Dialog Current { get { return open.Count > 0 ? open[0] : null; } }

	public void SetLabel(string decide, string cancel, string close)
	{
		this.decide = decide;
		this.cancel = cancel;
		this.close = close;
	}

	public void ShowSubmitDialog(string message, Action<bool> callback) { Show(message, false, callback); }
	public void ShowSelectDialog(string message, Action<bool> callback) { Show(message, true, callback); }

	void Show(string message, bool isSelect, Action<bool> callback)
	{
		open.Add(new Dialog { message = message, isSelect = isSelect, callback = callback, decide = decide, cancel = cancel, close = close });
	}

	/// <summary>The player presses decide (or a submit dialog's one button) with true, cancel with false.</summary>
	public void Press(bool isDecide)
	{
		Dialog dialog = Current;
		open.RemoveAt(0);
		dialog.callback(isDecide);
	}
}
