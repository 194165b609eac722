// Jobs 18-29 (ads, share, replay, notifications, back button, audio, kick mini-game, shop data, letter
// spacing, skin look-ups, native alert, small parts) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks ads, sharing, replays, notifications, the back button, audio, the kick mini-game, shop
/// loading, letter spacing, skin look-ups, the native alert and small parts by driving the running
/// game with Do commands and timed waits. Results are read from the services' public counters and
/// logs (Heyzap, Tapdaq, Everyplay, ELANManager, AndroidJavaObject calls), from prefs, mixer values
/// and sound play counts, and from the log in Output. Many timings are checked from both sides,
/// with a wait just short of a moment and another just past it, so a test pins when something
/// happens as well as that it does.
/// </summary>
public class ServicesTests : GameTest
{
	// ---- helpers ----

	/// <summary>From the menu: a run until the first tackler stops the runner (about 3 s in).</summary>
	void RunUntilTackled ()
	{
		Do ("click PlayButton");
		WaitUntil (() => GameController.isTackled, 10);
	}

	/// <summary>Whether the UI object of that name (a screen or panel, not a same-named sound) is on.</summary>
	static bool Active (string name) { return Engine.SceneObjects ().Single (g => g.name == name && g.transform is RectTransform).activeSelf; }

	static Image Bar (string name) { return Named (name).GetComponent<Image> (); }

	static string Info () { return Named ("InfoText").GetComponent<Text> ().text; }

	/// <summary>
	/// Splitting on the text gives one more piece than its non-overlapping occurrences, so Count is
	/// 0 on a log without it; "a x a" split on "a" gives three pieces, so 2.
	/// </summary>
	int Count (string text) { return Output.Split (text).Length - 1; }

	// ---- jobs ----

	[Fact]
	public void Job18_AdsBannerRewardedVideoInterstitialAndTapdaq ()
	{
		// Five games since the last interstitial are stored before launch, so the run below is the
		// sixth, and the counter resets when the interstitial shows.
		ObscuredPrefs.SetInt ("GamesSinceInterstitial", 5);
		ToMenu ();
		// Launch shows one Tapdaq interstitial.
		Assert.Equal (1, Tapdaq.InterstitialsShown);
		TackleAfterOneTouchdown ();
		// After the tackle the banner is on.
		Assert.True (HZBannerAd.IsShown);
		// The video retry: the listener notes the groups that were on (muting them and stopping time while the
		// video shows), rewards the retry, then restores sound and time.
		Do ("click RetryVideoButton");
		Assert.Contains ("[Heyzap] showing rewarded video", Output);
		Assert.True (GameController.GetInstance ().GetDidRetry ());
		Assert.True (Active ("Retry"));
		// Both groups were on, so both are noted true, and after the video the mixer is back at 0
		// and time runs at 1.
		Assert.Equal ("true", PlayerPrefs.GetString ("WasMusicEnabled"));
		Assert.Equal ("true", PlayerPrefs.GetString ("WasSoundEnabled"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0f, Mixer ("MusicVolume"));
		Assert.Equal (0f, Mixer ("SfxVolume"));
		// The second tackle ends the run: banner off, the sixth game's interstitial one second later.
		WaitUntil (() => GameController.GetInstance ().IsGameOver (), 15);
		Assert.False (HZBannerAd.IsShown);
		Wait (1.1f);
		Assert.Contains ("[Heyzap] showing interstitial", Output);
		Assert.Equal (0, ObscuredPrefs.GetInt ("GamesSinceInterstitial"));
		Assert.Contains ("Tapdaq ad timed out after seconds: 6", Output);
		NoExceptions ();
	}

	[Fact]
	public void Job19_ShareWritesScreenshotIntentAndEventAndEveryplayShares ()
	{
		ToMenu ();
		RunUntilTackled ();
		Do ("click GiveUpButton", "wait 0.1");
		// Clearing the call log and noting the event count first leaves only the share's Android
		// calls and puts its event at index events.
		AndroidJavaObject.calls.Clear ();
		int events = UnityEngine.Analytics.Analytics.events.Count;
		Do ("click ShareButton", "wait 0.05");
		// Exactly one screenshot is written, and its first four bytes match the PNG signature.
		string png = Directory.GetFiles (Application.persistentDataPath, "*.png").Single ();
		Assert.Equal (new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes (png).Take (4));
		// The intent carries the screenshot as a file URI along with the score text, and is then
		// started.
		Assert.Contains (AndroidJavaObject.calls, c => c.Contains ("parse(\"file://" + png + "\")"));
		Assert.Contains (AndroidJavaObject.calls, c => c.Contains ("putExtra(\"EXTRA_TEXT\", \"I scored 0 touchdowns! Can you beat me?\")"));
		Assert.Contains (AndroidJavaObject.calls, c => c.Contains ("startActivity("));
		// The Shared event records score 0, because the run was given up with no touchdown.
		Assert.Equal ("Shared", UnityEngine.Analytics.Analytics.events[events].Key);
		Assert.Equal (0, UnityEngine.Analytics.Analytics.events[events].Value["Score"]);
		Find<UIGameOver> ().ShareEveryplay ();
		Wait (0.05f);
		Assert.Equal (1, Everyplay.SharingModalsShown);
		Assert.Contains ("[Everyplay] sharing modal: replay", Output);
		// Opening Everyplay shows the game's feed.
		EveryplayController.GetInstance ().OpenEveryplay ();
		Assert.Equal ("/feed/game", Everyplay.LastPathShown);
		NoExceptions ();
	}

	[Fact]
	public void Job20_ReplayRecordsTheRunWithFaceCamAndTagsTeamAndScore ()
	{
		ToMenu ();
		// Face cam is turned on in options first, and the run records with it.
		Do ("click OptionsButton", "click FaceCamButton", "click Options/CloseButton", "wait 0.6");
		Assert.True (ObscuredPrefs.GetBool ("UseFaceCam"));
		// Recording begins between 0.9 and 1.1 seconds into the run, with the face cam session
		// running and its preview hidden.
		Do ("click PlayButton", "wait 0.9");
		Assert.False (Everyplay.IsRecording ());
		Wait (0.2f);
		Assert.True (Everyplay.IsRecording ());
		Assert.True (Everyplay.FaceCamSessionRunning);
		Assert.False (Everyplay.FaceCamPreviewVisible);
		WaitUntil (() => GameController.isTackled, 10);
		// After giving up, recording goes on past 1.4 seconds and stops by 1.6, making one
		// recording.
		Do ("click GiveUpButton", "wait 1.4");
		Assert.True (Everyplay.IsRecording ());
		Wait (0.2f);
		Assert.False (Everyplay.IsRecording ());
		Assert.Equal (1, Everyplay.RecordingsMade);
		Assert.False (Everyplay.FaceCamSessionRunning);
		Find<UIGameOver> ().ShareEveryplay ();
		// Sharing tags the replay with the run's score and team name.
		Assert.Equal (0, Everyplay.Metadata["Score"]);
		Assert.Equal ("Team Blue", Everyplay.Metadata["Team"]);

		// With auto record turned off in the options, the next run is not recorded.
		Do ("click PlayAgainButton", "wait 0.5", "click OptionsButton", "click AutoRecordButton", "click Options/CloseButton", "wait 0.6");
		// 1.2 seconds in is past the point where the first run had started recording, so no
		// recording here means the run is not recorded at all.
		Do ("click PlayButton", "wait 1.2");
		Assert.False (Everyplay.IsRecording ());
		Assert.Equal (1, Everyplay.RecordingsMade);
		NoExceptions ();
	}

	[Fact]
	public void Job21_NotificationsLocalizedCancelledAndScheduled ()
	{
		ToMenu ();
		// Sorted by delay, the four notifications come at 1, 6, 12 and 24 hours, given in seconds,
		// and only the last repeats, every 86400 seconds.
		var schedule = ELANManager.Schedule.OrderBy (n => n.delay).ToList ();
		Assert.Equal (new[] { 3600, 21600, 43200, 86400 }, schedule.Select (n => n.delay));
		Assert.Equal (new[] { 0, 0, 0, 86400 }, schedule.Select (n => n.repetition));
		Assert.All (schedule, n => Assert.Equal ("New Season!", n.title));
		// Each message is one of the seven English NOTIFICATION terms.
		string[] english = Enumerable.Range (1, 7).Select (i => I2.Loc.LocalizationManager.GetTermTranslation ("NOTIFICATION" + i)).ToArray ();
		Assert.All (schedule, n => Assert.Contains (n.message, english));
		// An old notification is cancelled, and the next launch of the scene schedules in the new language.
		ELANManager.Schedule.Add (new ELANNotification { ID = 77, delay = 10 });
		Do ("click OptionsButton", "click LanguagesButton", "click StandardButton", "wait 0.1");
		// The notification with ID 77 is gone and the four are scheduled again.
		Assert.Equal (new[] { 0, 1, 6, 12 }, ELANManager.Schedule.Select (n => n.ID).OrderBy (i => i));
		string[] spanish = Enumerable.Range (1, 7).Select (i => I2.Loc.LocalizationManager.GetTermTranslation ("NOTIFICATION" + i)).ToArray ();
		// No Spanish message equals an English one, so the new schedule really changed language.
		Assert.Empty (spanish.Intersect (english));
		Assert.All (ELANManager.Schedule, n => Assert.Contains (n.message, spanish));
		NoExceptions ();
	}

	[Fact]
	public void Job22_BackButtonClosesLayersAndQuitDialogQuits ()
	{
		ToMenu ();
		int clicks = Sound ("ButtonClick").playCount;
		// Escape on the menu opens the quit dialog with a click sound, and a second Escape closes
		// it.
		Do ("key Escape", "wait 0.05");
		Assert.True (Active ("Quit"));
		Assert.True (Sound ("ButtonClick").playCount > clicks);
		Do ("key Escape", "wait 0.05");
		Assert.False (Active ("Quit"));
		Do ("click OptionsButton");
		Animator options = Named ("Options").GetComponent<Animator> ();
		Assert.Contains ("Intro", options.pendingTriggers);
		// Escape on options swaps the pending Intro trigger for Outro. The panel stays on for the
		// outro and is off by 0.6 seconds, with the menu back.
		Do ("key Escape", "wait 0.3");
		Assert.Contains ("Outro", options.pendingTriggers);
		Assert.DoesNotContain ("Intro", options.pendingTriggers);
		Assert.True (Active ("Options"));
		Wait (0.3f);
		Assert.False (Active ("Options"));
		Assert.True (Active ("MainMenu"));
		// Resume closes the dialog without quitting.
		Do ("key Escape", "wait 0.05", "click Quit/ResumeButton");
		Assert.False (Active ("Quit"));
		// Quit waits: nothing is logged 0.1 seconds after the click, and the quit is logged by
		// 0.25.
		Do ("key Escape", "wait 0.05", "click QuitButton", "wait 0.1");
		Assert.DoesNotContain ("[Application] Quit", Output);
		Wait (0.15f);
		Assert.Contains ("[Application] Quit", Output);
		NoExceptions ();
	}

	[Fact]
	public void Job23_AudioSetUpOnceMutesGroupsAndPlaysTheRun ()
	{
		WaitUntil (() => AudioManager.GetInstance () != null, 2);
		// Listener volume starts at 0 and reaches 1 by 0.3 seconds; the setup writes its marker
		// 999 and turns both groups on.
		Assert.Equal (0f, AudioListener.volume);
		Wait (0.3f);
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal (999, PlayerPrefs.GetInt ("AudioSetUp"));
		Assert.Equal ("true", PlayerPrefs.GetString ("sfx"));
		Assert.Equal ("true", PlayerPrefs.GetString ("music"));
		AudioManager first = AudioManager.GetInstance ();
		Assert.True (first.music.isPlaying && first.music.loop);
		// Loading the next scene keeps the first AudioManager, so there is one in the scene and
		// one music track playing, still playing.
		Do ("click StandardButton", "wait 0.1");
		Assert.Same (first, AudioManager.GetInstance ());
		Assert.Single (Engine.SceneObjects (), g => g.name == "AudioManager");
		Assert.Single (Engine.SceneObjects (), g => g.name == "Music" && g.GetComponent<AudioSource> ().isPlaying);
		Assert.True (first.music.isPlaying);
		// The player turns sfx off; pausing mutes music only and leaves the choice saved, unpausing restores music.
		AudioManager.GetInstance ().MuteSound ();
		Assert.Equal (-100f, Mixer ("SfxVolume"));
		Assert.Equal ("false", PlayerPrefs.GetString ("sfx"));
		Do ("click PlayButton");
		// The crowd cheers once as the run starts.
		Assert.Equal (1, Sound ("CrowdCheer").playCount);
		Do ("click InGame/PauseButton");
		Assert.Equal (-100f, Mixer ("MusicVolume"));
		Assert.Equal ("true", PlayerPrefs.GetString ("music"));
		Do ("click Pause/ResumeButton");
		Assert.Equal (0f, Mixer ("MusicVolume"));
		Assert.Equal (-100f, Mixer ("SfxVolume"));
		AudioManager.GetInstance ().UnmuteSound ();
		Assert.Equal (0f, Mixer ("SfxVolume"));
		// Tackled in slow motion: whistle and the slow-motion effects reset.
		Do ("touch 540 700", "wait 1.3", "release");
		float pitch = 1f;
		for (float t = 0; t < 10 && !GameController.isTackled; t += Host.FrameTime) {
			pitch = Mixer ("SlowMoPitch");
			Wait (Host.FrameTime);
		}
		Assert.True (pitch < 1f);
		// The tackle plays the whistle and WooBooDoo once each, and puts pitch back to 1 and the
		// lowpass to 22000.
		Assert.Equal (1, Sound ("Whistle").playCount);
		Assert.Equal (1, Sound ("WooBooDoo").playCount);
		Assert.Equal (1f, Mixer ("SlowMoPitch"));
		Assert.Equal (22000f, Mixer ("SlowMoLowpass"));
		NoExceptions ();
	}

	[Fact]
	public void Job24_KickMiniGameScoresFailsReloadsAndReturns ()
	{
		ToMenu ();
		// The challenge button loads scene 2 with one field clone.
		Do ("click ChallangeButton", "wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Single (Engine.SceneObjects (), g => g.name.StartsWith ("Field") && g.name.EndsWith ("(Clone)"));
		Image power = Bar ("PowerBar"), aim = Bar ("AimBar");
		Assert.Equal ("POWER", Info ());
		// During POWER only the power bar moves; after the first click it freezes and the aim bar
		// moves.
		float p = power.fillAmount, a = aim.fillAmount;
		Wait (0.1f);
		Assert.NotEqual (p, power.fillAmount);
		Assert.Equal (a, aim.fillAmount);
		Do ("click ActionButton");
		Assert.Equal ("AIM", Info ());
		p = power.fillAmount;
		Wait (0.05f);
		Assert.Equal (p, power.fillAmount);
		Assert.NotEqual (a, aim.fillAmount);
		Do ("click ActionButton");
		Vector2 v = Named ("Ball").GetComponent<Rigidbody2D> ().velocity;
		// The kick's speed is 20 times power upward and 4 times (1 - aim) sideways: power 0.5 and
		// aim 0.75 give 10 up and 1 across, in either direction.
		Assert.Equal (20f * power.fillAmount, v.y, 3);
		Assert.Equal (4f * (1f - aim.fillAmount), Mathf.Abs (v.x), 3);
		int touchdowns = Sound ("Touchdown").playCount;
		Wait (2f);
		// A goal scores 1, shows the score in the info text and plays the touchdown sound.
		Assert.Equal ("1", Named ("ScoreText").GetComponent<Text> ().text);
		Assert.Equal ("GOOD JOB! \nSCORE: 1", Info ());
		Assert.Equal (touchdowns + 1, Sound ("Touchdown").playCount);
		// A weak kick falls short: game over after 2 s, then the button reloads the scene.
		Do ("click ActionButton");
		Assert.Equal ("POWER", Info ());
		// Power under 0.15 makes a kick too weak to score; the two clicks fix power and then aim.
		WaitUntil (() => power.fillAmount < 0.15f, 3);
		Do ("click ActionButton", "click ActionButton");
		int overs = Sound ("GameOver").playCount;
		// Game over comes two seconds after the kick: the info is blank at 1.9 and reads GAME OVER
		// by 2.05.
		Wait (1.9f);
		Assert.Equal ("", Info ());
		Wait (0.15f);
		Assert.Equal ("GAME OVER", Info ());
		Assert.Equal (overs + 1, Sound ("GameOver").playCount);
		ChallangeKickController before = Find<ChallangeKickController> ();
		// The button now reloads scene 2 with a new controller and the score back at 0.
		Do ("click ActionButton", "wait 0.05");
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotSame (before, Find<ChallangeKickController> ());
		Assert.Equal ("0", Named ("ScoreText").GetComponent<Text> ().text);
		// The menu button goes back to scene 0.
		Do ("click MenuButton", "wait 0.05");
		Assert.Equal (0, Application.loadedLevel);
		NoExceptions ();
	}

	[Fact]
	public void Job25_ShopDataClearsLoadsAndPositionsCards ()
	{
		ToMenu ();
		Do ("click MainMenu/PlayerSelectButton", "wait 0.1");
		Transform holder = Find<UILoadShopData> ().transform;
		// The shop holds 35 cards, at positions 0 to 34, and the set commands act within the
		// following frames.
		Assert.Equal (35, holder.childCount);
		Do ("set UILoadShopData.clear true", "wait 0.02");
		Assert.Equal (0, holder.childCount);
		Do ("set UILoadShopData.load true", "set UILoadShopData.position true", "wait 0.02");
		UIFrontPlayerShop[] cards = holder.Cast<Transform> ().Select (t => t.GetComponent<UIFrontPlayerShop> ()).ToArray ();
		// Reloaded cards follow PlayerUnlocker.IDs in order, each at its position times 140, so
		// Hero at 34 stands at 4760 and the holder is 35 × 140 = 4900 wide.
		Assert.Equal (PlayerUnlocker.IDs, cards.Select (c => c.GetID ()));
		Assert.Equal ("Hero", cards[34].GetName ());
		Assert.All (cards, c => Assert.Equal (c.GetPosition () * 140f, c.transform.localPosition.x));
		Assert.Equal (34 * 140f, cards[34].transform.localPosition.x);
		Assert.Equal (35 * 140f, ((RectTransform)holder).sizeDelta.x);
		// The load flag clears itself after loading.
		Assert.False (Find<UILoadShopData> ().load);
	}

	[Fact]
	public void Job26_LetterSpacingSpreadsTheTitleByFontSize ()
	{
		ToMenu ();
		Text title = Named ("TitleText").GetComponent<Text> ();
		LetterSpacing spacing = title.GetComponent<LetterSpacing> ();
		spacing.enabled = false;
		// The plain vertices are taken with the effect off, so each comparison isolates the
		// spacing.
		List<UIVertex> plain = title.vertices.ToList ();
		spacing.enabled = true;
		// Spacing 10 at font size 14: glyph i moves 1.4 × i to the right (left aligned), all four corners.
		for (int i = 0; i < plain.Count; i++)
			Assert.Equal (plain[i].position.x + 1.4f * (i / 4), title.vertices[i].position.x, 3);
		// The shift per glyph works out as spacing times font size over 100: 10 at 14 gives 1.4
		// and 20 gives 2.8, so vertex 44, glyph 11, moves 30.8.
		spacing.spacing = 20;
		Assert.Equal (plain[44].position.x + 2.8f * 11, title.vertices[44].position.x, 3);
	}

	[Fact]
	public void Job27_SkinAndSpriteLookUpsWithFallbacks ()
	{
		ToMenu ();
		PlayerSkinController skins = PlayerSkinController.GetInstance ();
		// Miami's away kit with the team sleeve picks the index-5 body, head and legs, and arm 3.
		ObscuredPrefs.SetString ("CurrentPlayer", "miami");
		ObscuredPrefs.SetBool ("miami_away", true);
		PlayerPrefs.SetString ("Sleevesmiami", "sleeve_team");
		skins.CheckCurrentSkin ();
		Assert.Equal (new[] { "Body5", "Head5", "Legs5", "Arm3" },
			new[] { skins.GetBodySprite (), skins.GetHeadSprite (), skins.GetLegSprite (), skins.GetArmSprite () }.Select (s => s.name));
		// An unknown team falls back to the index-0 body, head and legs, and to arm 33.
		ObscuredPrefs.SetString ("CurrentPlayer", "nobody");
		skins.CheckCurrentSkin ();
		Assert.Equal (new[] { "Body0", "Head0", "Legs0", "Arm33" },
			new[] { skins.GetBodySprite (), skins.GetHeadSprite (), skins.GetLegSprite (), skins.GetArmSprite () }.Select (s => s.name));
		Assert.Equal ("OpponentArm6", skins.GetOpponentArmSprite ("normal_asian").name);
		// Opponent arms are found by look name, and an unknown look gives null.
		Assert.Null (skins.GetOpponentArmSprite ("normal_green"));
		UIPlayerSpritesData data = UIPlayerSpritesData.GetInstance ();
		// The UI look-ups fall back as well: unknown names give the index-0 body and legs and arm
		// 4, and an unknown team with a skin still gives European head 0.
		Assert.Equal ("UIBody5", data.GetBodySprite ("miami_away").name);
		Assert.Equal ("UIBody0", data.GetBodySprite ("nobody").name);
		Assert.Equal ("UIHeadEuropean0", data.GetHeadSprite ("nobody_african").name);
		Assert.Equal ("UILegs0", data.GetLegSprite ("nobody").name);
		Assert.Equal ("UIArm4", data.GetArmSprite ("nobody").name);
		// Away names find their team's colours: miami at 19 and tdhero's support at 33, and an
		// unknown team takes index 0.
		Assert.Equal (data.teamColorsMain[19], data.GetTeamColorMain ("miami_away"));
		Assert.Equal (data.teamColorsMain[0], data.GetTeamColorMain ("nobody"));
		Assert.Equal (data.teamColorsSupport[0], data.GetTeamColorSupport ("nobody"));
		Assert.Equal (data.teamColorsSupport[33], data.GetTeamColorSupport ("tdhero_away"));
		Assert.NotEqual (data.GetTeamColorMain ("tdhero"), data.GetTeamColorSupport ("tdhero"));
	}

	[Fact]
	public void Job28_AlertOnIPhoneReachesTheNativeAlertAndTapIsPrinted ()
	{
		ToMenu ();
		KTAlertViewJS js = Find<KTAlertViewJS> ();
		KTAlertViewReceiver native = Named ("KTAlertView").GetComponent<KTAlertViewReceiver> ();
		// On the default platform the alert does not reach the native receiver; with the platform
		// set to iPhone every field passes through.
		js.ShowAlertViewJS ("Rate", "Enjoying it?", "Later", new[] { "Yes", "No" }, 3);
		Assert.Null (native.lastAlert);
		Application.platform = RuntimePlatform.IPhonePlayer;
		js.ShowAlertViewJS ("Rate", "Enjoying it?", "Later", new[] { "Yes", "No" }, 3);
		Assert.Equal ("Rate", native.lastAlert.title);
		Assert.Equal ("Enjoying it?", native.lastAlert.message);
		Assert.Equal ("Later", native.lastAlert.cancelButton);
		Assert.Equal (new[] { "Yes", "No" }, native.lastAlert.buttons);
		Assert.Equal (3, native.lastAlert.alertTag);
		// A tap is printed with its button title.
		js.AlertViewTappedJS ("Yes");
		Assert.Contains ("result= Yes", Output);
	}

	[Fact]
	public void Job29_ParticleExpiresPoolSurvivesLoadsCameraStopsWhenPaused ()
	{
		ToMenu ();
		// Unity's null check is false for a destroyed object, so pool != null shows the pool
		// survived the scene load.
		GameObject pool = Named ("Opponents");
		Do ("click StandardButton", "wait 0.1");
		Assert.True (pool != null);
		Assert.Equal (1, Application.loadedLevel);
		Do ("click PlayButton", "wait 0.5");
		// As an opponent hit by the skill makes it.
		GameObject particle = (GameObject)UnityEngine.Object.Instantiate (PlayerController.GetInstance ().collisionParticlePrefab, Vector3.zero, Quaternion.identity);
		// The collision particle still exists at 0.9 seconds and is gone by 1.1.
		Wait (0.9f);
		Assert.True (particle != null);
		Wait (0.2f);
		Assert.True (particle == null);
		Animator camera = Find<CameraAnimation> ().GetComponent<Animator> ();
		// Pausing stops the camera animator, and resuming sets its speed back to 1.
		Do ("click InGame/PauseButton", "wait 0.05");
		Assert.Equal (0f, camera.speed);
		Do ("click Pause/ResumeButton", "wait 0.05");
		Assert.Equal (1f, camera.speed);
		NoExceptions ();
	}

	// ---- rules ----

	[Fact]
	public void AdsController_InterstitialCounterFrozenWithoutAdsAndShownEvery3To6Games ()
	{
		ToMenu ();
		// With ads removed, handling a game leaves the counter at 5 and loads no interstitial.
		ObscuredPrefs.SetBool ("AdsRemoved", true);
		ObscuredPrefs.SetInt ("GamesSinceInterstitial", 5);
		AdsController.GetInstance ().HandleInterstitials ();
		Wait (1.1f);
		Assert.Equal (5, ObscuredPrefs.GetInt ("GamesSinceInterstitial"));
		Assert.False (HZInterstitialAd.isAvailable ("default"));
		Assert.DoesNotContain ("showing interstitial", Output);
		ObscuredPrefs.SetBool ("AdsRemoved", false);
		// Starting from 0, no interstitial is loaded after one game; after two it is loaded and
		// the counter is 2, but none has shown.
		ObscuredPrefs.SetInt ("GamesSinceInterstitial", 0);
		AdsController.GetInstance ().HandleInterstitials ();
		Wait (1.1f);
		Assert.False (HZInterstitialAd.isAvailable ("default"));
		AdsController.GetInstance ().HandleInterstitials ();
		Wait (1.1f);
		Assert.True (HZInterstitialAd.isAvailable ("default"));
		Assert.Equal (2, ObscuredPrefs.GetInt ("GamesSinceInterstitial"));
		Assert.Equal (0, Count ("[Heyzap] showing interstitial"));
		// The loop handles more games until one shows, up to the sixth, so at most four more
		// calls; the counter resets when the interstitial shows.
		int games = 2;
		while (Count ("[Heyzap] showing interstitial") == 0 && games < 6) {
			AdsController.GetInstance ().HandleInterstitials ();
			Wait (1.1f);
			games++;
		}
		Assert.Equal (1, Count ("[Heyzap] showing interstitial"));
		Assert.Equal (0, ObscuredPrefs.GetInt ("GamesSinceInterstitial"));
	}

	[Fact]
	public void UIController_BackButtonClosesPlayerSelectPanelsFirstAndTutorialBeforeOptions ()
	{
		ToMenu ();
		Do ("click MainMenu/PlayerSelectButton", "wait 0.6");
		Assert.False (Active ("MainMenu"));
		// Escape closes the loading overlay first, then each panel in turn, leaving player select
		// open each time.
		UIController.GetInstance ().ShowLoadingIAP ();
		Do ("key Escape", "wait 0.05");
		Assert.False (Active ("LoadingIAP"));
		Assert.True (Active ("PlayerSelect"));
		foreach (var (open, panel) in new[] { ("CustomizeButton", "CustomizePanel"), ("UnlockAllFlag", "UnlockAllPopUp"), ("BoostFlag", "BoostPopUp") }) {
			Do ("click " + open);
			Assert.True (Active (panel));
			Do ("key Escape", "wait 0.05");
			Assert.False (Active (panel));
			Assert.True (Active ("PlayerSelect"));
		}
		// With no panel left, Escape closes player select and returns to the menu.
		Do ("key Escape", "wait 0.6");
		Assert.False (Active ("PlayerSelect"));
		Assert.True (Active ("MainMenu"));
		// Escape in the tutorial closes only the tutorial: options stay open and no quit dialog
		// appears.
		Do ("click OptionsButton", "click TutorialButton", "key Escape", "wait 0.05");
		Assert.False (Active ("SkillTutorial"));
		Assert.True (Active ("Options"));
		Assert.False (Active ("Quit"));
		NoExceptions ();
	}

	[Fact]
	public void UIController_BackButtonInTheRunPausesResumesEndsAndReloads ()
	{
		ToMenu ();
		// Escape pauses and stops time, and a second Escape resumes.
		Do ("click PlayButton", "wait 0.6", "key Escape", "wait 0.05");
		Assert.True (Active ("Pause"));
		Assert.Equal (0f, Time.timeScale);
		Do ("key Escape", "wait 0.05");
		Assert.False (Active ("Pause"));
		Assert.Equal (1f, Time.timeScale);
		WaitUntil (() => GameController.isTackled, 10);
		// After a tackle Escape ends the game; on game over it reloads scene 1 with a new
		// controller.
		Do ("key Escape", "wait 0.05");
		Assert.True (GameController.GetInstance ().IsGameOver ());
		Assert.True (Active ("GameOver"));
		GameController run = GameController.GetInstance ();
		Do ("key Escape", "wait 0.05");
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotSame (run, GameController.GetInstance ());
		RunUntilTackled ();
		// On the retry screen Escape is refused with a message and the screen stays.
		Do ("click RetryFreeButton", "key Escape", "wait 0.05");
		Assert.Equal ("Back button is not available on this screen", UnityAndroidExtras.instance.lastShown);
		Assert.True (Active ("Retry"));
		NoExceptions ();
	}

	[Fact]
	public void ChallangeKickController_StatesIgnoreClicksInFlightAndSpeedUpAfterGoals ()
	{
		ToMenu ();
		Do ("click ChallangeButton", "wait 0.1");
		Image power = Bar ("PowerBar");
		// The power bar starts at 1 per second.
		Assert.Equal (1f, Rate (power), 2);
		for (int goal = 1; goal <= 2; goal++) {
			// Waiting for high power and high aim gives a kick that scores, so each pass of the
			// loop adds a goal.
			WaitUntil (() => power.fillAmount > 0.8f, 3);
			Do ("click ActionButton");
			WaitUntil (() => Bar ("AimBar").fillAmount > 0.85f, 3);
			Do ("click ActionButton", "wait 0.3");
			// In flight the button does nothing: no new round.
			Do ("click ActionButton");
			Assert.Equal ("", Info ());
			Wait (1.2f);
			Assert.Equal ("GOOD JOB! \nSCORE: " + goal, Info ());
			Do ("click ActionButton");
			Assert.Equal ("POWER", Info ());
		}
		// 1 + 0.3 × 1, then + 0.3 × 2; the aim bar likewise from 2.
		Assert.Equal (1.9f, Rate (power), 2);
		Do ("click ActionButton");
		Assert.Equal (2.9f, Rate (Bar ("AimBar")), 2);
		NoExceptions ();
	}

	/// <summary>A bar's fill speed per second, measured over one frame away from its ends.</summary>
	float Rate (Image bar)
	{
		WaitUntil (() => bar.fillAmount > 0.1f && bar.fillAmount < 0.85f, 3);
		float before = bar.fillAmount;
		Wait (Host.FrameTime);
		// Abs makes a falling bar's rate positive: 0.40 to 0.41 over a 0.02 s frame gives 0.5.
		return Mathf.Abs (bar.fillAmount - before) / Host.FrameTime;
	}

	[Fact]
	public void UILoadShopData_SkipsBlankCommentAndShortLinesAndPlacesCardsByPosition ()
	{
		ToMenu ();
		Do ("click MainMenu/PlayerSelectButton", "wait 0.1", "set UILoadShopData.clear true", "wait 0.02");
		// The loader reads <dataPath>/_TDNS/DATA/TDH2SHOP.csv: a data folder with another file.
		string data = Path.Combine (Application.persistentDataPath, "data");
		Directory.CreateDirectory (Path.Combine (data, "_TDNS", "DATA"));
		File.WriteAllLines (Path.Combine (data, "_TDNS", "DATA", "TDH2SHOP.csv"),
			new[] { "", "#miami,Miami,3", "# a comment, with, commas", "buffalo,Buffalo", "buffalo,Buffalo,2", "   ", "seattle,Seattle,0" });
		string shipped = Application.dataPath;
		// dataPath is put back in finally so later tests load the shipped file.
		Application.dataPath = data;
		try {
			Do ("set UILoadShopData.load true", "set UILoadShopData.position true", "wait 0.02");
		} finally {
			Application.dataPath = shipped;
		}
		UIFrontPlayerShop[] cards = Find<UILoadShopData> ().gameObject.GetComponentsInChildren<UIFrontPlayerShop> ();
		// Cards keep file order and stand at position times 140, so 2 gives 280 and 0 gives 0.
		Assert.Equal (new[] { "buffalo", "seattle" }, cards.Select (c => c.GetID ()));
		Assert.Equal (new[] { 280f, 0f }, cards.Select (c => c.transform.localPosition.x));
	}

	[Fact]
	public void LetterSpacing_KeepsCentreAndRightAlignmentOnEachLine ()
	{
		ToMenu ();
		Text title = Named ("TitleText").GetComponent<Text> ();
		LetterSpacing spacing = title.GetComponent<LetterSpacing> ();
		title.text = "AB\nCDE";
		title.fontSize = 20;
		// Spacing 10 at 20: 2 units a glyph, the line moved back by (length - 1) × 2 × (½, 1).
		float[] factors = { 0.5f, 1f };
		TextAnchor[] anchors = { TextAnchor.MiddleCenter, TextAnchor.LowerRight };
		for (int k = 0; k < anchors.Length; k++) {
			title.alignment = anchors[k];
			spacing.enabled = false;
			// The plain vertices are taken with the effect off for each alignment, so only the
			// spacing shifts are compared.
			List<UIVertex> plain = title.vertices.ToList ();
			spacing.enabled = true;
			// Quads: A B \n C D E; the "\n" quad stays where it is.
			float[] shifts = { 0 - 2 * factors[k], 2 - 2 * factors[k], 0, 0 - 4 * factors[k], 2 - 4 * factors[k], 4 - 4 * factors[k] };
			for (int q = 0; q < shifts.Length; q++)
				for (int c = 0; c < 4; c++)
					Assert.Equal (plain[q * 4 + c].position.x + shifts[q], title.vertices[q * 4 + c].position.x, 3);
		}
	}
}
