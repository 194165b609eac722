// Stand-in for the I2 Localization asset (not served): LocalizationManager reads the terms file
// I2Languages.csv through Resources.Load("I2Languages") (first line "Key,<language>,...", one term a line,
// fields with commas double-quoted; read with the framework's TextFieldParser) and answers terms in the
// current language.
// A missing term gives null, as the real asset does; an unknown language name leaves the language unchanged.
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.FileIO;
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

		/// <summary>The term in the current language; null when the terms file lacks it. The flag changes nothing in these languages.</summary>
		public static string GetTermTranslation (string term, bool rightToLeft = true)
		{
			if (!Load () || term == null || !terms.TryGetValue (term, out string[] row)) return null;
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
			List<string[]> rows = ParseCsv (asset.text);
			languages = rows.Count > 0 ? new List<string> (rows[0][1..]) : new List<string> ();
			terms = new Dictionary<string, string[]> ();
			for (int i = 1; i < rows.Count; i++)
				if (rows[i].Length > 0 && rows[i][0] != "") terms[rows[i][0]] = rows[i][1..];
			return true;
		}

		static List<string[]> ParseCsv (string text)
		{
			List<string[]> rows = new List<string[]> ();
			using (TextFieldParser parser = new TextFieldParser (new StringReader (text)) { HasFieldsEnclosedInQuotes = true, TrimWhiteSpace = false }) {
				parser.SetDelimiters (",");
				while (!parser.EndOfData) rows.Add (parser.ReadFields ());
			}
			return rows;
		}
	}
}
