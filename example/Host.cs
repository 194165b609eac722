// The engine's part of the game, and no more: registers the scenes and prefabs, sets the screen and
// paths, loads scene 0, runs frames at 60 a second of game time and feeds the commands' input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const float FrameTime = 1f / 60f;

	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	/// <summary>Sets up a new game: screen, paths, scenes and prefabs, then loads scene 0.</summary>
	public static void Start (string persistentDataPath)
	{
		Engine.Reset ();
		UnityEngine.Random.InitState (1);
		Screen.width = 1080;
		Screen.height = 1920;
		Application.platform = RuntimePlatform.Android;
		Application.persistentDataPath = persistentDataPath;
		Directory.CreateDirectory (persistentDataPath);
		Application.dataPath = Path.Combine (AppContext.BaseDirectory, "Assets");
		Scenes.Register ();
		Engine.LoadLevel (0);
	}

	public static void Wait (float seconds)
	{
		for (int i = Mathf.RoundToInt (seconds / FrameTime); i > 0; i--) Engine.Step (FrameTime);
	}

	/// <summary>Runs one command line of the start's script; false for an unknown command.</summary>
	public static bool Execute (string line)
	{
		int hash = line.IndexOf ('#');
		if (hash >= 0) line = line.Substring (0, hash);
		string[] words = line.Trim ().Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0]) {
		case "wait":
			Wait (float.Parse (words[1], Invariant));
			return true;
		case "touch":
			Input.SetTouch (true, new Vector3 (float.Parse (words[1], Invariant), float.Parse (words[2], Invariant), 0));
			return true;
		case "release":
			Input.SetTouch (false, Input.mousePosition);
			return true;
		case "key":
			Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), words[1]));
			return true;
		case "click":
			Click (words[1]);
			return true;
		case "drag":
			Drag (words[1], float.Parse (words[2], Invariant));
			return true;
		case "slide":
			Slide (words[1], float.Parse (words[2], Invariant));
			return true;
		case "set":
			Set (words[1], string.Join (" ", words, 2, words.Length - 2));
			return true;
		case "pause":
			Engine.SendToAll ("OnApplicationPause", words[1] == "on");
			return true;
		case "screen":
			Console.Write (ScreenText ());
			return true;
		}
		return false;
	}

	static Type FindType (string name)
	{
		Type type = typeof (GameController).Assembly.GetType (name) ?? typeof (GameObject).Assembly.GetType ("UnityEngine." + name)
			?? typeof (GameObject).Assembly.GetType ("UnityEngine.UI." + name);
		if (type == null) throw new ArgumentException ("No type " + name);
		return type;
	}

	/// <summary>The one active object named NAME (or Parent/NAME) with a component of that kind; null, with a
	/// line saying so, where none or several are.</summary>
	static Component Control (string path, Func<Component, bool> kind)
	{
		string[] names = path.Split ('/');
		List<Component> found = new List<Component> ();
		foreach (GameObject go in Engine.SceneObjects ()) {
			if (!go.activeInHierarchy || !IsPath (go.transform, names)) continue;
			Component c = Array.Find (go.GetComponents<Component> (), x => kind (x));
			if (c != null) found.Add (c);
		}
		if (found.Count == 1) return found[0];
		Console.WriteLine (path + ": " + (found.Count == 0 ? "no active control has that name" : found.Count + " active controls have that name (Parent/NAME picks one)"));
		return null;
	}

	static bool IsPath (Transform t, string[] names)
	{
		for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != names[i]) return false;
		return true;
	}

	/// <summary>A finger on the active control named NAME: a Button's onClick when it is interactable, an
	/// EventTrigger's pointer-down entries when it is enabled.</summary>
	static void Click (string path)
	{
		Component control = Control (path, c => c is Button || c is EventTrigger);
		if (control == null) return;
		EventTrigger trigger = control as EventTrigger;
		try {
			if (trigger == null ? ((Button)control).Press () : trigger.isActiveAndEnabled) Fire (trigger, EventTriggerType.PointerDown);
			else Console.WriteLine (path + ": the control does not take the tap now");
		} catch (Exception e) {
			// Unity logs an exception thrown by a control's listener and goes on.
			Engine.Exceptions.Add (e);
			Debug.LogError (e.GetType ().Name + ": " + e.Message + " (" + path + ")\n" + e.StackTrace);
		}
	}

	static void Fire (EventTrigger trigger, EventTriggerType type)
	{
		if (trigger != null)
			foreach (EventTrigger.Entry entry in trigger.triggers)
				if (entry.eventID == type) entry.callback.Invoke (new BaseEventData ());
	}

	/// <summary>A finger drags the active object named NAME by dx canvas units over 10 frames: its EventTrigger's
	/// begin-drag entries, its ScrollRect's content with the finger, its end-drag entries. Refused where the trigger
	/// is disabled or a CanvasGroup on or above the object blocks no raycasts.</summary>
	static void Drag (string path, float dx)
	{
		Component control = Control (path, c => c is EventTrigger || c is ScrollRect);
		if (control == null) return;
		EventTrigger trigger = control.GetComponent<EventTrigger> ();
		ScrollRect scroll = control.GetComponent<ScrollRect> ();
		bool blocked = trigger != null && !trigger.enabled;
		for (Transform t = control.transform; t != null; t = t.parent)
			foreach (CanvasGroup group in t.GetComponents<CanvasGroup> ()) blocked |= group.enabled && !group.blocksRaycasts;
		if (blocked) {
			Console.WriteLine (path + ": the object does not take the drag now");
			return;
		}
		Fire (trigger, EventTriggerType.BeginDrag);
		for (int i = 0; i < 10; i++) {
			if (scroll != null) scroll.Drag (dx / 10);
			Engine.Step (FrameTime);
		}
		if (scroll != null) scroll.Release ();
		Fire (trigger, EventTriggerType.EndDrag);
	}

	/// <summary>A finger drags the active slider named NAME to a value (clamped to its range), firing its onValueChanged.</summary>
	static void Slide (string path, float value)
	{
		Slider slider = (Slider)Control (path, c => c is Slider);
		if (slider != null) slider.value = value;
	}

	/// <summary>What the inspector does: sets a public or [SerializeField] field of the active object of that type.</summary>
	public static void Set (string target, string value)
	{
		string[] parts = target.Split ('.');
		Type type = FindType (parts[0]);
		FieldInfo field = type.GetField (parts[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
		if (field == null || field.IsDefined (typeof (NonSerializedAttribute)) || !field.IsPublic && field.GetCustomAttribute<SerializeField> () == null) {
			Console.WriteLine (target + ": the inspector shows no such field");
			return;
		}
		Component c = (Component)UnityEngine.Object.FindObjectOfType (type);
		if (c == null) throw new InvalidOperationException ("No active " + type.Name);
		field.SetValue (c, Parse (value, field.FieldType));
	}

	static object Parse (string text, Type type)
	{
		if (type == typeof (string)) return text;
		if (type.IsEnum) return Enum.Parse (type, text);
		return Convert.ChangeType (text, type, Invariant);
	}

	/// <summary>What the screen shows: every active object with an enabled Text or Image, indented by hierarchy.</summary>
	public static string ScreenText ()
	{
		StringBuilder sb = new StringBuilder ();
		foreach (GameObject go in Engine.SceneObjects ())
			if (go.transform.parent == null) Describe (go.transform, 0, sb);
		return sb.ToString ();
	}

	static bool Describe (Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy) return false;
		StringBuilder mine = new StringBuilder ();
		Text text = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		if (text != null && text.enabled) mine.Append (" \"" + text.text.Replace ("\n", "\\n") + "\"");
		if (image != null && image.enabled)
			mine.Append (" [" + (image.sprite == null ? "no sprite" : image.sprite.name) + (image.fillAmount < 1f ? " " + image.fillAmount.ToString ("0.00", Invariant) : "") + "]");
		StringBuilder below = new StringBuilder ();
		bool any = false;
		foreach (Transform child in t) any |= Describe (child, depth + 1, below);
		if (mine.Length == 0 && !any) return false;
		sb.Append (new string (' ', depth * 2)).Append (t.name).Append (mine).Append ('\n').Append (below);
		return true;
	}
}
