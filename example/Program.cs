// The start: `dotnet run --project example -- example/play.txt` plays a command script (or standard input)
// on the engine stand-in and saves PlayerPrefs at the end; a line it cannot carry out is named, and the script goes on.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		Host.Start (Path.GetFullPath ("save"));
		TextReader input = args.Length > 0 ? new StreamReader (args[0]) : Console.In;
		int lineNumber = 0;
		string line;
		while ((line = input.ReadLine ()) != null) {
			lineNumber++;
			if (line.Trim ().Length > 0 && !line.TrimStart ().StartsWith ("#")) Console.WriteLine ("> " + line.Trim ());
			string why = null;
			try {
				if (!Host.Execute (line)) why = "unknown command";
			} catch (Exception e) {
				why = e is IndexOutOfRangeException ? "a value is missing" : e.Message;
			}
			if (why != null) Console.WriteLine ("line " + lineNumber + " (" + line.Trim () + "): " + why);
		}
		PlayerPrefs.Save ();
		return 0;
	}
}
