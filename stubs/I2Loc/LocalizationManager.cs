// Stand-in for the I2 Localization asset (not served): LocalizationManager reads the terms file
// I2Languages.csv through Resources.Load("I2Languages") (first line "Key,<language>,...", one term a line,
// fields with commas double-quoted, "" inside quotes is a quote) and answers terms in the current language.
// A missing term gives null, as the real asset does; an unknown language name leaves the language unchanged.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static List<string> languages;
		static Dictionary<string, string[]> terms;
		static string currentLanguage = "English (United States)";

		/// <summary>The full column name ("Spanish (Spain)"); set takes a full name or the part before " (" ("Spanish").</summary>
		public static string CurrentLanguage {
			get { return currentLanguage; }
			set {
				if (!Load () || value == null) return;
				string found = languages.Find (l => l == value) ?? languages.Find (l => l.Split (" (")[0] == value);
				if (found == null) {
					Debug.Log ("[I2.Loc] unknown language " + value);
					return;
				}
				currentLanguage = found;
				Debug.Log ("[I2.Loc] language " + found);
			}
		}

		/// <summary>The term in the current language; null when the terms file lacks it. FixForRTL has nothing to fix in these languages.</summary>
		public static string GetTermTranslation (string Term, bool FixForRTL = true)
		{
			if (!Load () || Term == null || !terms.TryGetValue (Term, out string[] row)) return null;
			int column = languages.IndexOf (currentLanguage);
			return column >= 0 && column < row.Length ? row[column] : null;
		}

		static bool Load ()
		{
			if (terms != null) return true;
			TextAsset asset = Resources.Load ("I2Languages", typeof (TextAsset)) as TextAsset;
			if (asset == null) {
				Debug.LogWarning ("[I2.Loc] Resources/I2Languages not found");
				return false;
			}
			List<List<string>> rows = ParseCsv (asset.text);
			languages = rows.Count > 0 ? rows[0].GetRange (1, rows[0].Count - 1) : new List<string> ();
			terms = new Dictionary<string, string[]> ();
			for (int i = 1; i < rows.Count; i++)
				if (rows[i].Count > 0 && rows[i][0] != "") terms[rows[i][0]] = rows[i].GetRange (1, rows[i].Count - 1).ToArray ();
			return true;
		}

		static List<List<string>> ParseCsv (string text)
		{
			List<List<string>> rows = new List<List<string>> ();
			List<string> row = new List<string> ();
			StringBuilder field = new StringBuilder ();
			bool quoted = false, any = false;
			for (int i = 0; i < text.Length; i++) {
				char c = text[i];
				if (quoted) {
					if (c != '"') field.Append (c);
					else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append ('"'); i++; }
					else quoted = false;
				} else if (c == '"') { quoted = true; any = true; }
				else if (c == ',') { row.Add (field.ToString ()); field.Clear (); any = true; }
				else if (c == '\n' || c == '\r') {
					if (any || field.Length > 0) { row.Add (field.ToString ()); rows.Add (row); }
					row = new List<string> ();
					field.Clear ();
					any = false;
				} else { field.Append (c); any = true; }
			}
			if (any || field.Length > 0) { row.Add (field.ToString ()); rows.Add (row); }
			return rows;
		}
	}
}
