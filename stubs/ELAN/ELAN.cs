// Stand-in for ELAN, the Android local notifications plug-in (not here; a device stand-in, nothing is
// shown): send() puts a copy of the notification on the device's schedule (a notification with the same ID
// replaces the earlier one, as on Android), cancel() and ELANManager's cancels take them off.
using System.Collections.Generic;
using UnityEngine;

public class ELANNotification
{
	public int ID;
	public string title = "";
	public string message = "";
	/// <summary>Seconds until it shows, and seconds between repeats (0: once).</summary>
	public int delay;
	public int repetition;
	public string fullClassName = "";
	public bool useSound;
	public string soundName = "";
	public bool useVibration;

	public void send ()
	{
		ELANManager.Schedule.RemoveAll (n => n.ID == ID);
		ELANManager.Schedule.Add ((ELANNotification)MemberwiseClone ());
		Debug.Log ("[ELAN] scheduled #" + ID + " \"" + title + "\": \"" + message + "\" in " + delay + " s" + (repetition > 0 ? ", every " + repetition + " s" : ""));
	}

	public void cancel () { ELANManager.CancelLocalNotification (ID); }
}

public static class ELANManager
{
	/// <summary>The device's schedule: copies of the notifications sent and not cancelled.</summary>
	public static readonly List<ELANNotification> Schedule = new List<ELANNotification> ();

	public static void CancelLocalNotification (int id)
	{
		if (Schedule.RemoveAll (n => n.ID == id) > 0) Debug.Log ("[ELAN] cancelled #" + id);
	}

	public static void CancelAllNotifications ()
	{
		if (Schedule.Count > 0) Debug.Log ("[ELAN] cancelled all " + Schedule.Count + " notifications");
		Schedule.Clear ();
	}

	public static void CancelRepeatingNotification ()
	{
		if (Schedule.RemoveAll (n => n.repetition > 0) > 0) Debug.Log ("[ELAN] cancelled the repeating notifications");
	}
}
