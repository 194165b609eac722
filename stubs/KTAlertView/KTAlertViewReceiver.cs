// Stand-in for the iOS native alert plug-in behind KTAlertViewJS (not here; a device stand-in, nothing is
// drawn): a component on KTAlertViewJS's object that collects the parts sent to it by SendMessage (SetTitle,
// SetMessage, SetCancelButton, SetButtons, SetTag) and on ShowJSAlertView prints the alert the device
// would show.
using UnityEngine;

public class KTAlertViewReceiver : MonoBehaviour
{
	public class Alert
	{
		public string title = "", message = "", cancelButton = "";
		public string[] buttons = new string[0];
		public int alertTag;
	}

	Alert pending = new Alert ();

	/// <summary>The last alert shown.</summary>
	public Alert lastAlert;

	void SetTitle (string title) { pending.title = title ?? ""; }

	void SetMessage (string message) { pending.message = message ?? ""; }

	void SetCancelButton (string cancelButton) { pending.cancelButton = cancelButton ?? ""; }

	void SetButtons (string[] buttons) { pending.buttons = buttons ?? new string[0]; }

	void SetTag (int alertTag) { pending.alertTag = alertTag; }

	void ShowJSAlertView ()
	{
		lastAlert = pending;
		pending = new Alert ();
		Debug.Log ("[KTAlertView] alert #" + lastAlert.alertTag + " \"" + lastAlert.title + "\": \"" + lastAlert.message + "\" [" + lastAlert.cancelButton + "]" + (lastAlert.buttons.Length > 0 ? " [" + string.Join ("] [", lastAlert.buttons) + "]" : ""));
	}
}
