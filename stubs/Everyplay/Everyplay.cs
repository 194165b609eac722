// Stand-in for the Everyplay replay-recording SDK (not here; a plain stand-in, nothing is recorded): keeps
// whether it records, the face-cam session and preview, the microphone permission (asked, then granted:
// raises FaceCamRecordingPermission(true)) and the metadata; prints the sharing modal and the feed path it
// would open. ReadyForRecording(true) is raised at once to each handler as it is added.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Everyplay
{
	static Action<bool> readyHandlers;
	static bool recording, permissionGranted;

	public static event Action<bool> ReadyForRecording {
		add {
			readyHandlers += value;
			if (value != null) value (true);
		}
		remove { readyHandlers -= value; }
	}

	public static event Action<bool> FaceCamRecordingPermission;

	/// <summary>What the SDK holds.</summary>
	public static readonly Dictionary<string, object> Metadata = new Dictionary<string, object> ();
	public static int RecordingsMade { get; private set; }
	public static bool FaceCamSessionRunning { get; private set; }
	public static bool FaceCamPreviewVisible { get; private set; } = true;
	public static int SharingModalsShown { get; private set; }
	public static string LastPathShown { get; private set; }

	public static void StartRecording ()
	{
		if (recording) return;
		recording = true;
		Debug.Log ("[Everyplay] recording started" + (FaceCamSessionRunning ? " with face cam" : ""));
	}

	public static void StopRecording ()
	{
		if (!recording) return;
		recording = false;
		RecordingsMade++;
		Debug.Log ("[Everyplay] recording stopped");
	}

	public static bool IsRecording () { return recording; }

	public static void SetMetadata (string key, object value) { Metadata[key] = value; }

	public static void ShowSharingModal ()
	{
		SharingModalsShown++;
		string data = string.Join (", ", Metadata.Select (kv => kv.Key + "=" + kv.Value));
		Debug.Log ("[Everyplay] sharing modal: " + (RecordingsMade > 0 || recording ? "replay" : "no replay") + " [" + data + "]");
	}

	public static void ShowWithPath (string path)
	{
		LastPathShown = path;
		Debug.Log ("[Everyplay] showing " + path);
	}

	public static bool FaceCamIsVideoRecordingSupported () { return true; }

	public static bool FaceCamIsRecordingPermissionGranted () { return permissionGranted; }

	public static void FaceCamRequestRecordingPermission ()
	{
		Debug.Log ("[Everyplay] microphone permission asked: granted");
		permissionGranted = true;
		if (FaceCamRecordingPermission != null) FaceCamRecordingPermission (true);
	}

	public static void FaceCamSetPreviewVisible (bool visible) { FaceCamPreviewVisible = visible; }

	public static void FaceCamStartSession ()
	{
		FaceCamSessionRunning = true;
		Debug.Log ("[Everyplay] face cam session started");
	}

	public static void FaceCamStopSession ()
	{
		if (FaceCamSessionRunning) Debug.Log ("[Everyplay] face cam session stopped");
		FaceCamSessionRunning = false;
	}

	/// <summary>For hosts and tests: a fresh SDK (no handlers, not recording, no permission, no metadata).</summary>
	public static void Reset ()
	{
		readyHandlers = null;
		FaceCamRecordingPermission = null;
		recording = permissionGranted = false;
		Metadata.Clear ();
		RecordingsMade = SharingModalsShown = 0;
		FaceCamSessionRunning = false;
		FaceCamPreviewVisible = true;
		LastPathShown = null;
	}
}
