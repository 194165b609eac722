// Stand-in for the Unity engine's static services (the Unity engine is not here): Time, Input, Screen,
// Application, PlayerPrefs (kept in a file), Resources, TextAsset, Debug, AsyncOperation and the script
// attributes. The host sets screen, platform, paths and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, fixedTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;

		internal static void Reset ()
		{
			time = deltaTime = unscaledDeltaTime = fixedTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static bool held, wasHeld, released;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static Vector3 mousePosition;

		/// <summary>The host holds a finger down (or lifts it) at a screen pixel.</summary>
		public static void SetTouch (bool down, Vector3 position)
		{
			if (down) mousePosition = position;
			held = down;
			released = wasHeld && !down;
		}

		/// <summary>The host presses a key for the next frame.</summary>
		public static void PressKey (KeyCode key) { keysDown.Add (key); }

		public static bool GetMouseButton (int button) { return button == 0 && held; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && released; }

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }

		internal static void Reset ()
		{
			held = wasHeld = released = false;
			mousePosition = Vector3.zero;
			keysDown.Clear ();
		}

		internal static void EndFrame ()
		{
			released = false;
			wasHeld = held;
			keysDown.Clear ();
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = "", dataPath = "";

		/// <summary>
		/// Always false in this stub, whereas Unity reports true while running inside the Unity
		/// editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		public static int loadedLevel { get { return Engine.LoadedLevel; } }

		public static void LoadLevel (int index) { Engine.RequestLoad (index); }

		public static AsyncOperation LoadLevelAsync (string name) { return Engine.RequestLoadAsync (Engine.SceneIndex (name)); }

		/// <summary>
		/// Only writes the address to the console; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("[Application] OpenURL " + url); }

		/// <summary>
		/// Only writes to the console and the caller keeps running; Unity closes a built player.
		/// </summary>
		public static void Quit () { Console.WriteLine ("[Application] Quit"); }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level;

		public float progress { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static void Load ()
		{
			if (loadedFrom == FilePath) return;
			loadedFrom = FilePath;
			values.Clear ();
			if (!File.Exists (FilePath)) return;
			foreach (string line in File.ReadAllLines (FilePath)) {
				string[] parts = line.Split ('\t');
				if (parts.Length < 3) continue;
				string text = Uri.UnescapeDataString (parts[2]);
				values[Uri.UnescapeDataString (parts[0])] = parts[1] == "i" ? int.Parse (text, CultureInfo.InvariantCulture)
					: parts[1] == "f" ? float.Parse (text, CultureInfo.InvariantCulture) : (object)text;
			}
		}

		static T Get<T> (string key, T defaultValue)
		{
			Load ();
			return values.TryGetValue (key, out object v) && v is T t ? t : defaultValue;
		}

		static void Set (string key, object value)
		{
			Load ();
			values[key] = value;
		}

		public static int GetInt (string key) { return Get (key, 0); }

		public static float GetFloat (string key) { return Get (key, 0f); }

		public static string GetString (string key) { return Get (key, ""); }

		public static void SetInt (string key, int value) { Set (key, value); }

		public static void SetFloat (string key, float value) { Set (key, value); }

		public static void SetString (string key, string value) { Set (key, value); }

		public static void DeleteKey (string key) { Load (); values.Remove (key); }

		public static void DeleteAll () { Load (); values.Clear (); }

		public static void Save ()
		{
			Load ();
			List<string> lines = new List<string> ();
			foreach (var pair in values) {
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add (Uri.EscapeDataString (pair.Key) + "\t" + kind + "\t" + Uri.EscapeDataString (Convert.ToString (pair.Value, CultureInfo.InvariantCulture)));
			}
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, lines);
		}
	}

	public class TextAsset : Object
	{
		public TextAsset (string text) { this.text = text; }

		public string text { get; private set; }
	}

	public static class Resources
	{
		public static Object Load (string path) { return Load (path, typeof (Object)); }

		public static Object Load (string path, Type type)
		{
			Object prefab = Engine.Prefab (path);
			if (prefab != null) return type.IsInstanceOfType (prefab) ? prefab : null;
			if (!type.IsAssignableFrom (typeof (TextAsset))) return null;
			string folder = Path.Combine (Application.dataPath, "Resources");
			string file = Path.Combine (folder, path);
			if (!File.Exists (file) && Directory.Exists (Path.GetDirectoryName (file)))
				file = Array.Find (Directory.GetFiles (Path.GetDirectoryName (file)), f => Path.GetFileNameWithoutExtension (f) == Path.GetFileName (path));
			return file != null && File.Exists (file) ? new TextAsset (File.ReadAllText (file)) { name = Path.GetFileNameWithoutExtension (file) } : null;
		}

		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }

		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }

		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>
	/// The attribute has no effect here because AddComponent in this stub never reads it, whereas
	/// Unity adds the required component along with the script.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName, int order) { }
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) { }
	}
}
