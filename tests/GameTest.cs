// Test base: a new launch of the game in the same process (engine, stand-ins and saved prefs all fresh),
// driven through the start's own commands; the output of the run is captured for asserts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
		Launch ();
	}

	/// <summary>The app started on this device: its saved prefs as they are, the process (plug-ins, statics) new.</summary>
	void Launch ()
	{
		HeyzapAds.Reset ();
		Tapdaq.Reset ();
		Everyplay.Reset ();
		Unibiller.Reset ();
		ELANManager.Schedule.Clear ();
		UnityEngine.Analytics.Analytics.events.Clear ();
		AndroidJavaObject.calls.Clear ();
		GooglePlayGames.PlayGamesPlatform.Instance.scores.Clear ();
		GooglePlayGames.PlayGamesPlatform.Instance.achievements.Clear ();
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
		UnityEngine.Social.Active = null;
		// The game's static flags as a new process has them.
		GameController.isGamePaused = false;
		UIController.IsPlayerSelectionNeeded = false;
		SetStatic (typeof (AdsHeyzap), "isInit", false);
		SetStatic (typeof (AdsTapdaq), "didTryToShow", false);
		SetStatic (typeof (AdsController), "cpgAdShown", false);
		Host.Start (saveFolder);
		I2.Loc.LocalizationManager.CurrentLanguage = "English (United States)";
	}

	/// <summary>The app closed (its prefs saved) and started again, back at the main menu.</summary>
	protected void Relaunch ()
	{
		PlayerPrefs.Save ();
		Launch ();
		ToMenu ();
	}

	static void SetStatic (Type type, string field, object value)
	{
		type.GetField (field, BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, value);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		if (Directory.Exists (saveFolder)) Directory.Delete (saveFolder, true);
	}

	/// <summary>Everything the game printed so far.</summary>
	protected string Output { get { return output.ToString (); } }

	/// <summary>Runs the start's commands; a tap, drag or setting that the start refuses fails the test.</summary>
	protected void Do (params string[] lines)
	{
		foreach (string line in lines) {
			int before = Output.Length;
			Assert.True (Host.Execute (line), line);
			string[] words = line.Split (' ');
			if (words[0] == "click" || words[0] == "drag" || words[0] == "slide" || words[0] == "set") Assert.DoesNotContain (words[1] + ": ", Output.Substring (before));
		}
	}

	protected void Wait (float seconds) { Host.Wait (seconds); }

	protected static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T> (); }

	protected static GameObject Named (string name) { return Engine.SceneObjects ().First (go => go.name == name); }

	/// <summary>Runs frames until the condition holds, at most that many seconds.</summary>
	protected static void WaitUntil (Func<bool> condition, float seconds)
	{
		for (float t = 0; !condition (); t += Host.FrameTime) {
			Assert.True (t < seconds, "waited " + seconds + " s in vain");
			Host.Wait (Host.FrameTime);
		}
	}

	protected static GameObject Player { get { return GameController.GetInstance ().GetPlayer (); } }

	/// <summary>The sound of that name (not a same-named UI object).</summary>
	protected static AudioSource Sound (string name) { return Engine.SceneObjects ().Select (g => g.name == name ? g.GetComponent<AudioSource> () : null).Single (a => a != null); }

	/// <summary>The opponents on the field.</summary>
	protected static List<GameObject> Opponents ()
	{
		return Engine.SceneObjects ().Where (g => g.activeInHierarchy && g.tag == "Opponent").ToList ();
	}

	/// <summary>An opponent's colour, from its object name ("OpponentRed(Clone)", "OpponentBigRed(Clone)").</summary>
	protected static string Colour (GameObject opponent) { return opponent.name.Replace ("(Clone)", "").Replace ("Opponent", "").Replace ("Big", ""); }

	/// <summary>A parameter of the game's audio mixer.</summary>
	protected static float Mixer (string parameter)
	{
		Assert.True (AudioManager.GetInstance ().audioMixer.GetFloat (parameter, out float value), parameter);
		return value;
	}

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
		Do ("click PlayButton");
	}

	/// <summary>From the menu, a run that scores one touchdown (godMode), then steers into the opponents and is tackled.</summary>
	protected void TackleAfterOneTouchdown ()
	{
		Do ("click PlayButton");
		Do ("set PlayerController.godMode true", "wait 4", "set PlayerController.godMode false", "touch 300 1200");
		WaitUntil (() => GameController.isTackled, 8);
		Assert.Equal (1, GameController.GetInstance ().GetScore ());
	}

	/// <summary>No script threw while the test ran (the engine logs and keeps them, as Unity does).</summary>
	protected static void NoExceptions ()
	{
		Assert.Empty (Engine.Exceptions);
	}
}
