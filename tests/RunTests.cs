// Jobs 1-6 (loading, main menu, start, run and steer, sections and waves, opponents) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
	// ---- jobs ----

	[Fact]
	public void Job01_LoadingBarFollowsTheAsyncLoadThenSceneOneOpens ()
	{
		Image bar = Named ("ProgressBar").GetComponent<Image> ();
		Wait (0.95f);
		Assert.Equal (0f, bar.fillAmount);
		List<float> fills = new List<float> ();
		while (Application.loadedLevel == 0 && fills.Count < 30) {
			Wait (Host.FrameTime);
			if (bar) fills.Add (bar.fillAmount);
		}
		float[] shown = fills.Where (f => f > 0f).ToArray ();
		Assert.NotEmpty (shown);
		Assert.True (shown.Zip (shown.Skip (1), (a, b) => b > a).All (x => x), string.Join (",", shown));
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Find<GameController> ());
		NoExceptions ();
	}

	[Fact]
	public void Job02_MainMenuShowsItsFigureBadgesAndButtons ()
	{
		ToMenu ();
		UIController ui = UIController.GetInstance ();
		Assert.True (ui.uiMainMenu.activeSelf);
		foreach (GameObject screen in new[] { ui.uiOptions, ui.uiGameOver, ui.uiInGame, ui.uiTackled, ui.uiScore, ui.uiPause, ui.uiRetry, ui.uiLoadingIAP, ui.uiQuit, ui.uiPlayerSelect })
			Assert.False (screen.activeSelf, screen.name);
		UIFrontPlayerMainMenu front = Find<UIFrontPlayerMainMenu> ();
		Assert.StartsWith ("UIBody", front.body.sprite.name);
		Assert.StartsWith ("UIHead", front.head.sprite.name);
		Assert.Same (front.arml.sprite, front.armr.sprite);
		Assert.NotNull (front.legs.sprite);
		// Options badge until the tutorial is seen; the team badge off (the first launch's unlocks come after it woke).
		Assert.True (Badge (true).enabled);
		Assert.False (Badge (false).enabled);
		// The blinking "tap to play" swaps its sprites.
		Image tap = Named ("TapToPlay").GetComponent<Image> ();
		string first = tap.sprite.name;
		Wait (0.55f);
		Assert.NotEqual (first, tap.sprite.name);
		// A button's tap plays the click and does its action.
		AudioSource click = Sound ("ButtonClick");
		Do ("click OptionsButton");
		Assert.Equal (1, click.playCount);
		Assert.True (ui.uiOptions.activeSelf);
		UIMainMenu.GetInstance ().HideOptionsCanvas ();
		Assert.False (ui.uiOptions.activeSelf);
		// Standard reloads scene 1, where the new unlocks now light the team badge; challenge opens scene 2.
		GameController before = Find<GameController> ();
		Do ("click StandardButton", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotSame (before, Find<GameController> ());
		Assert.True (Badge (false).enabled);
		ui = UIController.GetInstance ();
		UIMainMenu.GetInstance ().ShowPlayerSelectionCanvas ();
		Assert.True (ui.uiPlayerSelect.activeSelf);
		UIMainMenu.GetInstance ().HidePlayerSelectionCanvas ();
		Assert.False (ui.uiPlayerSelect.activeSelf);
		Do ("click ChallangeButton", "wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
		NoExceptions ();
	}

	[Fact]
	public void Job03_StartGameBeginsTheRun ()
	{
		StartRun ();
		FieldSpawner fields = Find<FieldSpawner> ();
		Assert.True (fields.GetCurrentField ().gameObject.activeSelf);
		Assert.Same (fields.GetCurrentField (), fields.GetSpawnedField ());
		Assert.Equal (WaveSize (0), Opponents ().Count);
		Assert.True (UIController.GetInstance ().uiInGame.activeSelf);
		Assert.Contains ("StartGame", Camera.main.GetComponent<Animator> ().pendingTriggers);
		Assert.Equal (0.5f, Sound ("Music").volume);
		Assert.True (Sound ("Crowd").isPlaying);
		Assert.True (HZBannerAd.IsShown);
		Assert.Equal (1, ObscuredPrefs.GetInt ("GamesPlayed"));
		Assert.False (SlowMoController.GetInstance ().CanSlowMo ());
		Assert.False (Everyplay.IsRecording ());
		Wait (1.05f);
		Assert.True (SlowMoController.GetInstance ().CanSlowMo ());
		Assert.True (Everyplay.IsRecording ());
		Assert.False (UIController.GetInstance ().uiMainMenu.activeSelf);
		// A second start while running starts nothing again.
		GameController.GetInstance ().StartGame ();
		Assert.Equal (1, ObscuredPrefs.GetInt ("GamesPlayed"));
		Assert.Equal (0.5f, Sound ("Music").volume);
		NoExceptions ();
	}

	[Fact]
	public void Job04_PlayerRunsAndFollowsTheFingerAndTheCameraFollows ()
	{
		ToMenu ();
		Transform player = Player.transform, cam = Camera.main.transform, couch = Named ("DummyCouch").transform;
		Transform fragment = Named ("Fragment0").transform;
		float fragmentY = fragment.localPosition.y;
		Wait (0.5f);
		// Before the start: the loop scrolls, the runner waits, the coach faces him.
		Assert.InRange (fragmentY - fragment.localPosition.y, 0.9f, 1.1f);
		Assert.Equal (Vector3.zero, player.position);
		AssertAngle (Facing (couch, player), couch.eulerAngles.z);
		Do ("click PlayButton", "set PlayerController.godMode true", "touch 540 700", "wait 0.5");
		Assert.InRange (player.position.y, 2.4f, 5f);
		// He ran into the photographer: flash and a camera sound.
		Assert.True (Find<DummyPhoto> ().flash.activeSelf);
		Assert.Equal (1, new[] { "Photo1", "Photo2", "Photo3" }.Sum (s => Sound (s).playCount));
		// The finger moves left: he leans that way (at most 20 degrees) and settles half touchDistance above it.
		Do ("touch 420 700", "wait 0.1");
		float lean = Signed (player.eulerAngles.z);
		Assert.InRange (lean, 1f, 20f);
		Wait (3f);
		Assert.False (Find<DummyPhoto> ().flash.activeSelf);
		Vector3 finger = Camera.main.ScreenToWorldPoint (new Vector3 (420, 700, 0));
		Assert.Equal (finger.x, player.position.x, 1);
		Assert.InRange (player.position.y - finger.y, 0.55f, 0.95f);
		// The camera follows him, up ahead of him and no more than 2.28 to the side.
		Assert.Equal (-2.28f, cam.position.x, 2);
		Assert.InRange (cam.position.y - player.position.y, 1f, 3.5f);
		AssertAngle (Facing (couch, player), couch.eulerAngles.z);
		NoExceptions ();
	}

	[Fact]
	public void Job05_PassingASectionPlacesTheNextWithItsWaveAndDropsFarOnes ()
	{
		StartSteering ();
		FieldSpawner fields = Find<FieldSpawner> ();
		Field first = fields.GetCurrentField ();
		WaitUntil (() => fields.GetSpawnedField () != first, 10);
		Field next = fields.GetSpawnedField ();
		Assert.Same (fields.fieldObjects[FieldOrder ()[1]], next.gameObject);
		Assert.Equal (first.transform.position.y + FieldSpawner.FIELD_LENGTH, next.transform.position.y, 3);
		// Its wave: LevelList[score + 1] inside its spawn area, one colour that suits the section.
		List<GameObject> wave = Opponents ().Where (o => o.transform.position.y > next.transform.position.y).ToList ();
		Assert.Equal (WaveSize (1), wave.Count);
		Assert.Single (wave.Select (Colour).Distinct ());
		Assert.DoesNotContain (Colour (wave[0]), Clashes (next.name));
		// Entering it makes it current; the first switches off once he is two sections and 15 past it.
		WaitUntil (() => fields.GetCurrentField () == next, 10);
		Assert.InRange (Player.transform.position.y - next.transform.position.y, -0.4f, 5.8f);
		Assert.True (first.gameObject.activeSelf);
		WaitUntil (() => !first.gameObject.activeSelf, 20);
		Assert.True (Player.transform.position.y > first.transform.position.y + 2 * FieldSpawner.FIELD_LENGTH + 15);
		Assert.True (next.gameObject.activeSelf);
		NoExceptions ();
	}

	[Fact]
	public void Job06_OpponentsChaseLungeGetHitByTheSkillAndShowTheirMark ()
	{
		StartSteering ();
		List<GameObject> wave = Opponents ();
		GameObject far = wave.First (o => Distance (o) >= 18), near = wave.First (o => Distance (o) < 18);
		Vector3 farAt = far.transform.position, nearAt = near.transform.position;
		Wait (0.2f);
		// Beyond 18 frozen; within, running at the player and facing him.
		Assert.Equal (farAt, far.transform.position);
		Assert.Equal (0f, far.GetComponent<Animator> ().speed);
		Assert.True (near.transform.position.y < nearAt.y);
		AssertAngle (Facing (near.transform, Player.transform), near.transform.eulerAngles.z);
		// Each got an arm colour from the skin sprites.
		Assert.All (wave, o => Assert.StartsWith ("OpponentArm", o.GetComponent<OpponentController> ().armLeft.sprite.name));
		// Slow motion: an opponent in the dash's path shows its X.
		Wait (0.9f);
		Do ("release", "wait 0.05");
		Assert.True (Time.timeScale < 1f);
		GameObject[] targets = wave.Where (o => o.GetComponentsInChildren<OpponentTargeted> ()[0].GetComponent<SpriteRenderer> ().enabled).ToArray ();
		Assert.NotEmpty (targets);
		// The dash's skill collider knocks it (and any other in the way) away: a sound and a particle each.
		Do ("touch 540 700");
		Player.GetComponent<PlayerController> ().UseSkillDash ();
		Wait (0.5f);
		GameObject[] hit = wave.Where (o => o.GetComponent<Animator> ().pendingTriggers.Contains ("JumpAway")).ToArray ();
		Assert.All (targets, target => Assert.Contains (target, hit));
		Assert.Equal (hit.Length, Sound ("CollisionSkill").playCount);
		Assert.Equal (hit.Length, Engine.SceneObjects ().Count (g => g.GetComponent<CollisionParticle> () != null));
		// A jumper lunged when he came into its trigger.
		Assert.Contains (wave, o => o.GetComponent<Animator> ().pendingTriggers.Contains ("Jump"));
		// Without godMode the next tackler stops him; the fight cloud put on him removes it.
		Do ("set PlayerController.godMode false");
		for (int i = 0; i < 600 && !GameController.isTackled; i++) Wait (Host.FrameTime);
		Assert.True (GameController.isTackled);
		GameObject tackler = Opponents ().OrderBy (Distance).First ();
		Assert.InRange (Distance (tackler), 0f, 1f);
		Wait (2 * Host.FrameTime);
		Assert.False (tackler.activeSelf);
		NoExceptions ();
	}

	// ---- rules ----

	[Fact]
	public void TriggerSpawnNextField_OneSectionAndOneWavePerPass ()
	{
		StartSteering ();
		FieldSpawner fields = Find<FieldSpawner> ();
		Field first = fields.GetCurrentField ();
		float y = first.transform.position.y;
		Vector3 trigger = first.gameObject.GetComponentsInChildren<TriggerSpawnNextField> ()[0].transform.position + new Vector3 (3.5f, 0, -1);
		int[] order = FieldOrder ();
		// Six passes: the sections in the scene's shuffled order, the sixth wrapping round to the first section.
		for (int pass = 1; pass <= 6; pass++) {
			// He stands in the trigger for half a second (many physics steps), then steps out below it.
			for (int i = 0; i < 30; i++) {
				Player.transform.position = trigger;
				Wait (Host.FrameTime);
			}
			Player.transform.position = trigger + Vector3.down * 3;
			Wait (2 * Host.FrameTime);
			Field spawned = fields.GetSpawnedField ();
			Assert.Same (fields.fieldObjects[order[pass % 6]], spawned.gameObject);
			Assert.Equal (y + pass * FieldSpawner.FIELD_LENGTH, fields.transform.position.y, 2);
			// Its wave is LevelList[score + 1]: wave 1 each time, the score being 0.
			Assert.Equal (WaveSize (1), Opponents ().Count (o => o.transform.position.y > spawned.transform.position.y));
		}
		NoExceptions ();
	}

	[Fact]
	public void OpponentSpawner_WavesPast50UseWave50AndZonesStayInTheSpawnArea ()
	{
		StartRun ();
		Level wave50 = LevelList.List[50];
		try {
			// A zone given out-of-range fractions: LevelZone clamps them to the area (x across it, y at its top).
			LevelList.List[50] = new Level { ID = 50, Enemies = new[] { new LevelZone (-1f, 2f, 1.5f, 3f, 3, 1) } };
			OpponentPooler.GetInstance ().DisableAllOpponents ();
			OpponentSpawner.GetInstance ().SpawnWave (false, 60);
			Rect area = FieldSpawner.GetInstance ().GetSpawnedField ().GetSpawnArea ();
			List<GameObject> wave = Opponents ();
			Assert.Equal (4, wave.Count);
			Assert.Single (wave, o => o.GetComponent<OpponentController> ().isBig);
			Assert.All (wave, o => {
				Assert.InRange (o.transform.position.x, -area.width / 2, area.width / 2);
				Assert.Equal (area.y, o.transform.position.y, 3);
			});
		} finally {
			LevelList.List[50] = wave50;
		}
		NoExceptions ();
	}

	[Fact]
	public void OpponentRemovers_EndZoneAndBehindTheCameraReturnOpponentsToThePool ()
	{
		StartRun ();
		Vector3 field = FieldSpawner.GetInstance ().GetCurrentField ().transform.position;
		GameObject inEndZone = Place (field + new Vector3 (1, 62.1f, 0));
		GameObject behind = Place (new Vector3 (0, Camera.main.transform.position.y - 11, 0));
		GameObject midfield = Place (field + new Vector3 (1, 30, 0));
		Wait (0.1f);
		Assert.False (inEndZone.activeSelf);
		Assert.False (behind.activeSelf);
		Assert.True (midfield.activeSelf);
		NoExceptions ();
	}

	[Fact]
	public void PlayerController_StaysWithinTheBordersLeansAtMost20AndIgnoresTheHud ()
	{
		StartSteering ();
		Transform p = Player.transform;
		Wait (0.3f);
		// A finger in the top 15% steers nothing: he only keeps running up at idleSpeed.
		float y = p.position.y;
		Do ("touch 540 1640", "wait 0.3");
		Assert.InRange (p.position.y - y, 1.3f, 1.55f);
		// He leans toward a finger far to the side, but no more than 20 degrees either way.
		Do ("touch 0 1640", "wait 0.1");
		Assert.Equal (20f, Signed (p.eulerAngles.z), 2);
		Do ("touch 1080 1640", "wait 0.1");
		Assert.Equal (-20f, Signed (p.eulerAngles.z), 2);
		// Steered past the side line he stops at ±3.9, upright.
		Do ("touch 1080 900", "wait 2");
		Assert.Equal (3.9f, p.position.x);
		Assert.Equal (0f, Signed (p.eulerAngles.z), 2);
		Do ("touch 0 900", "wait 2");
		Assert.Equal (-3.9f, p.position.x);
		Assert.Equal (0f, Signed (p.eulerAngles.z), 2);
		NoExceptions ();
	}

	// ---- helpers ----

	static Image Badge (bool options)
	{
		return Engine.SceneObjects ().Select (g => g.GetComponent<UINewBadge> ()).First (b => b != null && b.isOptions == options).GetComponent<Image> ();
	}

	static int WaveSize (int wave) { return LevelList.List[wave].Enemies.Sum (z => z.en + z.eb); }

	/// <summary>The wave colours a section must not get (OpponentSpawner.ChooseColor).</summary>
	static string[] Clashes (string field)
	{
		return field == "Field5Blue" ? new[] { "Blue" } : field == "Field4Brown" ? new[] { "Brown", "Gold" } : field == "Field1Yellow" ? new[] { "Gold" } : new string[0];
	}

	static float Distance (GameObject o) { return Vector2.Distance (o.transform.position, Player.transform.position); }

	static float Signed (float angle) { return Mathf.Repeat (angle + 180f, 360f) - 180f; }

	static void AssertAngle (float expected, float actual) { Assert.InRange (Signed (actual - expected), -1f, 1f); }

	/// <summary>The z angle that turns an object's down side toward the target.</summary>
	static float Facing (Transform t, Transform target)
	{
		Vector3 d = target.position - t.position;
		return Mathf.Repeat (Mathf.Atan2 (d.y, d.x) * Mathf.Rad2Deg + 90f, 360f);
	}

	int[] FieldOrder ()
	{
		return (int[])typeof (FieldSpawner).GetField ("fieldOrder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (Find<FieldSpawner> ());
	}

	/// <summary>A run that nobody tackles, the finger held a little below the runner.</summary>
	void StartSteering ()
	{
		StartRun ();
		Do ("set PlayerController.godMode true", "touch 540 700");
	}

	/// <summary>A pooled opponent put in play at that point, as OpponentSpawner does.</summary>
	static GameObject Place (Vector3 at)
	{
		GameObject go = OpponentPooler.GetInstance ().GetNormalOpponent (0);
		go.transform.position = at;
		go.SetActive (true);
		return go;
	}
}
