// Stand-in for the Anti-Cheat Toolkit asset (CodeStage, not served): ObscuredInt and ObscuredPrefs.
// No encryption: ObscuredInt holds a plain int; ObscuredPrefs keeps typed values in UnityEngine.PlayerPrefs
// (int, float and string under the key itself, bool as int 1/0 under BoolPrefix + key), so a key read as
// another type than it was last written gives that type's default (0, 0f, "", false).
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>What the scripts do with one: count it up and read it as an int.</summary>
	public struct ObscuredInt
	{
		readonly int value;

		ObscuredInt (int value) { this.value = value; }

		public static implicit operator int (ObscuredInt obscured) { return obscured.value; }

		public static ObscuredInt operator ++ (ObscuredInt obscured) { return new ObscuredInt (obscured.value + 1); }
	}

	public static class ObscuredPrefs
	{
		/// <summary>Prefix of the PlayerPrefs key that holds a bool (as int 1/0) written by SetBool.</summary>
		const string BoolPrefix = "ObscuredBool:";

		public static int GetInt (string key) { return PlayerPrefs.GetInt (key); }

		public static float GetFloat (string key) { return PlayerPrefs.GetFloat (key); }

		public static string GetString (string key) { return PlayerPrefs.GetString (key); }

		public static bool GetBool (string key) { return PlayerPrefs.GetInt (BoolPrefix + key) != 0; }

		public static void SetInt (string key, int value) { PlayerPrefs.DeleteKey (BoolPrefix + key); PlayerPrefs.SetInt (key, value); }

		public static void SetFloat (string key, float value) { PlayerPrefs.DeleteKey (BoolPrefix + key); PlayerPrefs.SetFloat (key, value); }

		public static void SetString (string key, string value) { PlayerPrefs.DeleteKey (BoolPrefix + key); PlayerPrefs.SetString (key, value); }

		public static void SetBool (string key, bool value) { PlayerPrefs.DeleteKey (key); PlayerPrefs.SetInt (BoolPrefix + key, value ? 1 : 0); }

		public static void DeleteAll () { PlayerPrefs.DeleteAll (); }

		public static void Save () { PlayerPrefs.Save (); }
	}
}
