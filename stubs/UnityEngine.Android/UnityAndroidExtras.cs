// Stand-in for the UnityAndroidExtras plug-in (Android native dialogs; no device here): alert and makeToast
// print what the device would show and keep the last shown text in lastShown.
using UnityEngine;

public class UnityAndroidExtras
{
	public static readonly UnityAndroidExtras instance = new UnityAndroidExtras ();

	/// <summary>The text of the last alert or toast shown.</summary>
	public string lastShown;

	public void alert (string message, string button)
	{
		lastShown = message;
		Debug.Log ("[UnityAndroidExtras] alert \"" + message + "\" [" + button + "]");
	}

	/// <summary>length: 0 short, 1 long, as Android's Toast.</summary>
	public void makeToast (string message, int length)
	{
		lastShown = message;
		Debug.Log ("[UnityAndroidExtras] toast \"" + message + "\" (" + (length == 0 ? "short" : "long") + ")");
	}
}
