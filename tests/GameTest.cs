// Test base: a new launch of the game in the same process (engine, stand-ins and saved prefs all fresh),
// driven through the start's own commands; the output of the run is captured for asserts.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string saveFolder = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Console.SetOut (output);
		HeyzapAds.Reset ();
		Tapdaq.Reset ();
		Everyplay.Reset ();
		Unibiller.Reset ();
		ELANManager.Schedule.Clear ();
		UnityEngine.Analytics.Analytics.events.Clear ();
		UnityEngine.Social.Active = null;
		I2.Loc.LocalizationManager.CurrentLanguage = "English (United States)";
		Host.Start (saveFolder);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		if (Directory.Exists (saveFolder)) Directory.Delete (saveFolder, true);
	}

	/// <summary>Everything the game printed so far.</summary>
	protected string Output { get { return output.ToString (); } }

	protected void Do (params string[] lines)
	{
		foreach (string line in lines) Assert.True (Host.Execute (line), line);
	}

	protected void Wait (float seconds) { Host.Wait (seconds); }

	protected static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T> (); }

	protected static GameObject Named (string name) { return Engine.SceneObjects ().First (go => go.name == name); }

	/// <summary>Scene 0 loads scene 1: the main menu.</summary>
	protected void ToMenu ()
	{
		Wait (2.5f);
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>From the menu, a run begins as the play button starts it.</summary>
	protected void StartRun ()
	{
		ToMenu ();
		Do ("click GameController.StartGame");
	}

	/// <summary>No script threw while the test ran (the engine logs and keeps them, as Unity does).</summary>
	protected static void NoExceptions ()
	{
		Assert.Empty (Engine.Exceptions);
	}
}
