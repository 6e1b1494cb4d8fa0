// Stand-in for the native dialog plug-in, a device's own dialog, not the plug-in: a dialog prints its
// message and buttons when it opens, and the host answers it (Answer). A dialog opened while another is
// open waits its turn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogManager
{
	static DialogManager instance;

	readonly Queue<(string message, string[] buttons, Action<bool> callback)> dialogs = new Queue<(string, string[], Action<bool>)>();
	string decideLabel = "OK";
	string cancelLabel = "Cancel";
	string closeLabel = "Close";

	public static DialogManager Instance
	{
		get { return instance ?? (instance = new DialogManager()); }
	}

	/// <summary>
	/// Host side: whether a dialog covers the screen.
	/// </summary>
	public bool IsOpen
	{
		get { return dialogs.Count > 0; }
	}

	public void SetLabel(string decide, string cancel, string close)
	{
		decideLabel = decide;
		cancelLabel = cancel;
		closeLabel = close;
	}

	/// <summary>
	/// The decide button answers true, the cancel button false.
	/// </summary>
	public void ShowSelectDialog(string msg, Action<bool> del)
	{
		Open(msg, new[] { decideLabel, cancelLabel }, del);
	}

	/// <summary>
	/// The close button answers true.
	/// </summary>
	public void ShowSubmitDialog(string msg, Action<bool> del)
	{
		Open(msg, new[] { closeLabel }, del);
	}

	/// <summary>
	/// Host side: presses the open dialog's decide button (true) or cancel button (false); a dialog
	/// with one button takes either as it.
	/// </summary>
	public void Answer(bool decide)
	{
		var dialog = dialogs.Dequeue();
		bool result = decide || dialog.buttons.Length == 1;
		Debug.Log("[dialog] pressed " + (result ? dialog.buttons[0] : dialog.buttons[1]));
		try {
			dialog.callback(result);
		} catch (Exception e) {
			Debug.LogException(e);
		}
		if (dialogs.Count > 0) {
			Print(dialogs.Peek());
		}
	}

	void Open(string message, string[] buttons, Action<bool> callback)
	{
		dialogs.Enqueue((message, buttons, callback));
		if (dialogs.Count == 1) {
			Print(dialogs.Peek());
		}
	}

	static void Print((string message, string[] buttons, Action<bool> callback) dialog)
	{
		Debug.Log("[dialog] " + dialog.message.Replace("\n", " / ") + "  [" + string.Join("] [", dialog.buttons) + "]");
	}
}
