// Jobs 7-11 (touchdown, tackle and retry, slow motion and skill, pause, game over) and the rules they rest on:
// GameController's touchdown guard, single retry and saved scores, UIScore's badges, SlowMoController's ramp and
// skill timer, UITackled's countdown and retry buttons.
using System;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
	// ---- helpers ----

	static GameController Game { get { return GameController.GetInstance (); } }

	static AudioManager Audio { get { return AudioManager.GetInstance (); } }

	/// <summary>A child (or deeper) of a screen under "UI", by path.</summary>
	static GameObject Ui (string path)
	{
		Transform t = Named ("UI").transform;
		foreach (string part in path.Split ('/')) t = t.Cast<Transform> ().First (c => c.name == part);
		return t.gameObject;
	}

	static bool Shown (string path) { return Ui (path).activeInHierarchy; }

	static string TextOf (string path) { return Ui (path).GetComponent<Text> ().text; }

	static string SpriteOf (string path) { return Ui (path).GetComponent<Image> ().sprite.name; }

	/// <summary>From the menu, a run in which the first opponent that meets the runner tackles him, with no touchdown yet.</summary>
	void TackleWithoutScore ()
	{
		Do ("click PlayButton");
		WaitUntil (() => GameController.isTackled, 6);
		Assert.Equal (0, Game.GetScore ());
	}

	/// <summary>Play again from the game-over screen: the scene reloads to the main menu.</summary>
	void PlayAgain ()
	{
		Do ("release", "click PlayAgainButton", "wait 0.5");
		Assert.True (Shown ("MainMenu"));
	}

	// ---- jobs ----

	[Fact]
	public void Job07_TouchdownScoresOnceAndShowsThePopupInTeamColours ()
	{
		ToMenu ();
		// The team is chosen before the scene loads (player select saves it): a team whose colours aren't white.
		ObscuredPrefs.SetString ("CurrentPlayer", "miami");
		Application.LoadLevel (1);
		Wait (0.1f);
		Do ("click PlayButton", "set PlayerController.godMode true");
		WaitUntil (() => Game.GetScore () == 1, 9);
		Wait (0.2f);

		Assert.True (Shown ("Score"));
		Assert.Equal ("1", TextOf ("Score/ScoreText"));
		Assert.Equal ("Touchdown", SpriteOf ("Score/TouchdownGraphic"));
		Color main = UIPlayerSpritesData.GetInstance ().GetTeamColorMain ("miami");
		Assert.NotEqual (Color.white, main);
		Assert.Equal (main, Ui ("Score/Confetti0").GetComponent<ParticleSystem> ().startColor);
		Assert.Equal (UIPlayerSpritesData.GetInstance ().GetTeamColorSupport ("miami"), Ui ("Score/Confetti5").GetComponent<ParticleSystem> ().startColor);
		Assert.Equal (50f, Ui ("Score/Confetti0").GetComponent<ParticleSystem> ().emissionRate);
		Assert.Equal ("1", TextOf ("InGame/ScoreText"));
		Assert.Equal (1, Audio.touchdown.playCount);

		// The popup goes away by itself and the runner, still in the end zone, scores no more.
		Wait (2f);
		Assert.False (Shown ("Score"));
		Assert.Equal (0f, Ui ("Score/Confetti0").GetComponent<ParticleSystem> ().emissionRate);
		Assert.Equal (1, Game.GetScore ());
		NoExceptions ();
	}

	[Fact]
	public void Job08_TackleShowsTheFightAndAFreeRetryResumesTheSameWave ()
	{
		StartRun ();
		string waveColour = Opponents ().Select (Colour).Distinct ().Single ();
		WaitUntil (() => GameController.isTackled, 6);
		Wait (1.05f);

		Vector3 at = Player.transform.position;
		Assert.Equal (at, Named ("Fight").transform.position);
		Assert.False (Player.GetComponent<PlayerSkin> ().body.enabled);
		Assert.Equal (1, Audio.whistle.playCount);
		Assert.InRange (Camera.main.transform.position.y, at.y + 1.8f, at.y + 2.2f);
		Assert.True (Shown ("Tackled"));
		Assert.True (Shown ("Tackled/RetryFreeButton"));
		Assert.False (Shown ("Tackled/RetryVideoButton"));
		Assert.Equal ("4", TextOf ("Tackled/CountdownText"));

		Do ("click RetryFreeButton");
		at = Player.transform.position;
		Assert.False (Shown ("Tackled"));
		Assert.True (Shown ("Retry"));
		Assert.Equal ("3", TextOf ("Retry/CountdownText"));
		Assert.True (Player.GetComponent<PlayerSkin> ().body.enabled);
		Assert.Equal (at.y + 3, Camera.main.transform.position.y, 0.001f);
		Assert.Contains (Engine.SceneObjects (), go => go.name.StartsWith ("RetryDummies") && Vector3.Distance (go.transform.position, at) < 0.001f);
		Assert.Equal (waveColour, Opponents ().Select (Colour).Distinct ().Single ());

		int countdowns = Audio.countdown.playCount;
		Wait (2.05f);
		Assert.Equal ("1", TextOf ("Retry/CountdownText"));
		Assert.Equal (countdowns + 2, Audio.countdown.playCount);
		Assert.False (GameController.isGameStarted);
		Wait (1f);
		Assert.Equal (1, Audio.airhorn.playCount);
		Assert.True (GameController.isGameStarted);
		float y = Player.transform.position.y;
		Wait (0.5f);
		Assert.True (Player.transform.position.y > y + 2);
		NoExceptions ();
	}

	[Fact]
	public void Job09_LiftingTheFingerSlowsTimeAndTheFullBarGivesTheDash ()
	{
		StartRun ();
		Do ("touch 540 700", "set PlayerController.godMode true", "wait 1.2", "release", "wait 0.5");

		Assert.Equal (0.05f, Time.timeScale);
		Assert.Contains ("SlowMo", Camera.main.GetComponent<Animator> ().pendingTriggers);
		Assert.True (Player.GetComponent<PlayerController> ().skillZones.activeSelf);
		Assert.True (Named ("SlowMoFader").GetComponent<SpriteRenderer> ().color.a > 0.9f);
		Assert.Equal (0.5f, Mixer ("SlowMoPitch"));
		Assert.InRange (Mixer ("SlowMoLowpass"), 1000f, 2500f);
		Assert.Equal ("Background", Named ("FightDust").GetComponent<Renderer> ().sortingLayerName);
		// The full bar: skill buttons slid in on the right-hand side, icon full and clickable.
		Assert.Equal ("BarFull", SpriteOf ("InGame/SlowMoBar/SlowMoBarFill"));
		Assert.Contains ("Intro", Ui ("SlowMoSkills").GetComponent<Animator> ().pendingTriggers);
		Assert.True (Shown ("SlowMoSkills/Right/SkillButton"));
		Assert.False (Shown ("SlowMoSkills/Left"));
		Assert.True (Ui ("SlowMoSkills/Right/SkillButton").GetComponent<CanvasGroup> ().interactable);
		Assert.Equal (1f, Ui ("SlowMoSkills/Right/SkillButton/SkillIcon").GetComponent<Image> ().fillAmount);

		Do ("click SkillButton");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1, Audio.skillUsed.playCount);
		float y = Player.transform.position.y;
		Wait (0.25f);
		Assert.Equal (y + 2.5f, Player.transform.position.y, 0.05f);
		Assert.False (SlowMoController.GetInstance ().CanUseSkill ());
		Assert.Contains ("Outro", Ui ("SlowMoSkills").GetComponent<Animator> ().pendingTriggers);
		Wait (0.5f);
		y = Player.transform.position.y;
		Wait (0.25f);
		Assert.Equal (y + 1.25f, Player.transform.position.y, 0.05f);
		// Invincible for 2 s from the dash.
		Assert.True (Invincible ());
		Wait (1.1f);
		Assert.False (Invincible ());
		// With the bar empty the skill button takes no tap: slow motion stays.
		Do ("touch 540 700", "wait 0.1", "release", "wait 0.1");
		Assert.Equal (0.05f, Time.timeScale);
		Host.Execute ("click SkillButton");
		Assert.Equal (0.05f, Time.timeScale);
		NoExceptions ();
	}

	static bool Invincible ()
	{
		return (bool)typeof (PlayerController).GetField ("isInvincible", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (PlayerController.GetInstance ());
	}

	[Fact]
	public void Job10_PauseStopsTimeMutesAndOffersTheToggles ()
	{
		StartRun ();
		Do ("set PlayerController.godMode true", "wait 0.5", "click InGame/PauseButton");
		float y = Player.transform.position.y;
		Wait (0.5f);

		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (y, Player.transform.position.y);
		Assert.Equal (-100f, Mixer ("SfxVolume"));
		Assert.Equal (-100f, Mixer ("MusicVolume"));
		Assert.True (Shown ("Pause"));
		Assert.Equal ("SfxOn", SpriteOf ("Pause/SfxButton"));
		Assert.Equal ("MusicOn", SpriteOf ("Pause/MusicButton"));
		Assert.Equal ("RIGHT HANDED", TextOf ("Pause/HandButton/HandSideText"));

		Do ("click Pause/SfxButton", "click Pause/HandButton");
		Assert.Equal ("SfxOff", SpriteOf ("Pause/SfxButton"));
		Assert.Equal ("false", PlayerPrefs.GetString ("sfx"));
		Assert.Equal ("LeftHand", SpriteOf ("Pause/HandButton"));
		Assert.Equal ("LEFT HANDED", TextOf ("Pause/HandButton/HandSideText"));
		Assert.True (Ui ("SlowMoSkills/Left").activeSelf);
		Assert.False (Ui ("SlowMoSkills/Right").activeSelf);

		Do ("click Pause/ResumeButton", "wait 0.5");
		Assert.False (Shown ("Pause"));
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Player.transform.position.y > y + 2);
		Assert.Equal (0f, Mixer ("MusicVolume"));
		Assert.Equal (-100f, Mixer ("SfxVolume"));

		// The app sent to the background mid-run pauses it.
		Do ("pause on", "wait 0.1");
		Assert.True (Shown ("Pause"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (GameController.isGamePaused);
		Do ("pause off", "click Pause/ResumeButton");
		NoExceptions ();
	}

	[Fact]
	public void Job11_GameOverSavesTheScoresAndShowsTheGameOverScreen ()
	{
		ToMenu ();
		// The fourth game brings the rate pop-up.
		ObscuredPrefs.SetInt ("GamesPlayed", 3);
		TackleAfterOneTouchdown ();
		Do ("click GiveUpButton", "wait 1.6");

		Assert.True (Game.IsGameOver ());
		Assert.Equal (1, ObscuredPrefs.GetInt ("HighScore"));
		Assert.Equal (1, ObscuredPrefs.GetInt ("TotalScore"));
		Assert.Equal (1, ObscuredPrefs.GetInt ("LastRunScore"));
		Assert.Equal (1, ObscuredPrefs.GetInt ("Touchdownsdefault"));
		Assert.True (Shown ("GameOver"));
		Assert.False (Shown ("InGame"));
		Assert.Equal ("1", TextOf ("GameOver/ScoreBest"));
		Assert.Equal ("1", TextOf ("GameOver/ScoreTouchdowns"));
		Assert.True (Shown ("GameOver/RatePopUp"));
		Assert.True (Shown ("GameOver/RemoveAdsButton"));
		Assert.False (Shown ("GameOver/MoreGamesButton"));
		Assert.True (Shown ("GameOver/GetUpTitle"));
		Assert.False (Shown ("GameOver/Badge"));
		Assert.Equal ("UIBody0", SpriteOf ("GameOver/FrontPlayer/Body"));
		Assert.Equal (1, Audio.gameOver.playCount);
		Assert.False (HZBannerAd.IsShown);
		var gameOver = UnityEngine.Analytics.Analytics.events.Single (e => e.Key == "Game Over").Value;
		Assert.Equal (1, gameOver["Score"]);
		Assert.Equal (1L, GooglePlayGames.PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_BEST"]);
		Assert.Equal (1L, GooglePlayGames.PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_TOTAL"]);
		Assert.False (Everyplay.IsRecording ());

		PlayAgain ();
		Assert.False (Shown ("GameOver"));
		Assert.False (GameController.isGameStarted);
		Assert.False (Game.IsGameOver ());
		NoExceptions ();
	}

	// ---- rules ----

	[Fact]
	public void GameController_TouchdownsWithin3sOfTheLastContactAreIgnored ()
	{
		ToMenu ();
		Wait (0.6f);
		Game.Touchdown ();
		Assert.Equal (1, Game.GetScore ());
		// 2 s later: ignored, and the guard restarts from this contact...
		Wait (2);
		Game.Touchdown ();
		Assert.Equal (1, Game.GetScore ());
		// ...so 4 s after the touchdown but 2 s after the last contact still counts nothing.
		Wait (2);
		Game.Touchdown ();
		Assert.Equal (1, Game.GetScore ());
		Wait (3.1f);
		Game.Touchdown ();
		Assert.Equal (2, Game.GetScore ());
		Assert.Equal (2, Audio.touchdown.playCount);
	}

	[Fact]
	public void GameController_AfterTheOneRetryATackleEndsTheRun2sLater ()
	{
		ToMenu ();
		TackleWithoutScore ();
		Do ("click RetryFreeButton", "wait 3.1");
		Assert.True (GameController.isGameStarted);
		WaitUntil (() => GameController.isTackled, 8);

		Assert.False (Shown ("Tackled"));
		Assert.Equal (2, Audio.whistle.playCount);
		Wait (1.9f);
		Assert.False (Game.IsGameOver ());
		Wait (0.15f);
		Assert.True (Game.IsGameOver ());
		Assert.True (Shown ("GameOver"));
		Assert.False (Shown ("Tackled"));
		Assert.Equal (true, UnityEngine.Analytics.Analytics.events.Single ().Value["Retry Used"]);
	}

	[Fact]
	public void GameController_HighScoreOnlyRisesAndTheLastTwoScoresMoveOn ()
	{
		ToMenu ();
		ObscuredPrefs.SetInt ("HighScore", 5);
		ObscuredPrefs.SetInt ("TotalScore", 7);
		ObscuredPrefs.SetInt ("LastRunScore", 3);
		TackleWithoutScore ();
		Do ("click GiveUpButton");

		Assert.Equal (5, ObscuredPrefs.GetInt ("HighScore"));
		Assert.Equal (7, ObscuredPrefs.GetInt ("TotalScore"));
		Assert.Equal (0, ObscuredPrefs.GetInt ("LastRunScore"));
		Assert.Equal (3, ObscuredPrefs.GetInt ("LastLastRunScore"));
		Wait (0.1f);
		Assert.Equal ("5", TextOf ("GameOver/ScoreBest"));
		Assert.Equal ("0", TextOf ("GameOver/ScoreTouchdowns"));
	}

	[Fact]
	public void UIScore_ABadgeIsStoredOnlyWhenHigherThanTheTeamsBest ()
	{
		ToMenu ();
		// The team already holds the MVP badge (10): reaching 10 again shows it but stores and reports nothing;
		// reaching 15 raises it to Superstar (2).
		ObscuredPrefs.SetInt ("defaultBadge", 1);
		Wait (0.6f);
		for (int i = 1; i <= 10; i++) {
			Game.Touchdown ();
			Wait (3.05f);
		}
		Assert.Equal (10, Game.GetScore ());
		Assert.Equal ("BadgeMvp", SpriteOf ("Score/TouchdownGraphic"));
		Assert.Equal (1, ObscuredPrefs.GetInt ("defaultBadge"));
		Assert.Equal (0, Game.GetBadgeAchievedThisRun ());

		Game.Touchdown ();
		Wait (0.1f);
		Assert.Equal ("Touchdown", SpriteOf ("Score/TouchdownGraphic"));
		for (int i = 12; i <= 15; i++) {
			Wait (3.05f);
			Game.Touchdown ();
		}
		Wait (0.1f);
		Assert.Equal ("BadgeSuperstar", SpriteOf ("Score/TouchdownGraphic"));
		Assert.Equal (2, ObscuredPrefs.GetInt ("defaultBadge"));
		Assert.Equal (2, Game.GetBadgeAchievedThisRun ());
	}

	[Fact]
	public void SlowMoController_SlowMotionRampsBackAndTheSkillTimerFillsAndDrains ()
	{
		StartRun ();
		Do ("touch 540 700", "set PlayerController.godMode true", "wait 0.25");
		// The bar starts at 9 of 10 s and fills in real time.
		Assert.Equal (0.925f, SlowMoController.GetInstance ().GetFillBarAmount (), 0.002f);

		Do ("wait 1", "release", "wait 0.9");
		Assert.Equal (0.05f, Time.timeScale);
		Do ("wait 1.1");
		Assert.Equal (0.55f, Time.timeScale, 0.02f);
		Do ("wait 0.95");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (SlowMoController.GetInstance ().IsSlowMoActive ());
		Assert.False (Player.GetComponent<PlayerController> ().skillZones.activeSelf);
		Assert.Contains ("EndSlowMo", Camera.main.GetComponent<Animator> ().pendingTriggers);

		// The dash empties the bar: it drains to 0, then fills again at 1/10 a second.
		Do ("click SkillButton", "wait 0.8");
		Assert.InRange (SlowMoController.GetInstance ().GetFillBarAmount (), 0f, 0.02f);
		float fill = SlowMoController.GetInstance ().GetFillBarAmount ();
		Do ("wait 1");
		Assert.Equal (fill + 0.1f, SlowMoController.GetInstance ().GetFillBarAmount (), 0.002f);

		// A boosted team fills twice as fast.
		ObscuredPrefs.SetBool ("default_boosted", true);
		Application.LoadLevel (1);
		Do ("wait 0.1", "click PlayButton", "wait 0.25");
		Assert.Equal (0.95f, SlowMoController.GetInstance ().GetFillBarAmount (), 0.002f);
		Assert.Equal ("BarBoosted", SpriteOf ("InGame/SlowMoBar/SlowMoBarFill"));
	}

	[Fact]
	public void UITackled_RetryNeedsAVideoAfterAScoreAndTheCountdownWaitsOnTheVideoOrError ()
	{
		// With a touchdown and ads on, retry takes the video; the rewarded video retries, and no game over follows.
		ToMenu ();
		TackleAfterOneTouchdown ();
		Assert.True (Shown ("Tackled/RetryVideoButton"));
		Assert.False (Shown ("Tackled/RetryFreeButton"));
		Do ("click RetryVideoButton");
		Assert.Contains ("[Heyzap] showing rewarded video", Output);
		Assert.True (Shown ("Retry"));
		Assert.False (Shown ("Tackled"));

		// No video to be had: the error holds the count at 0 without a game over, until it is closed.
		Find<UIRetry> ().GiveUp ();
		PlayAgain ();
		HeyzapAds.Reset ();
		TackleAfterOneTouchdown ();
		Do ("click RetryVideoButton");
		Assert.True (Shown ("Tackled/NoAdError"));
		Wait (6.2f);
		Assert.Equal ("0", TextOf ("Tackled/CountdownText"));
		Assert.False (Game.IsGameOver ());
		Do ("click OkButton");
		Assert.True (Game.IsGameOver ());

		// Ads removed: retry is free; left alone, the count runs 5 down, then the game is over.
		ObscuredPrefs.SetBool ("AdsRemoved", true);
		PlayAgain ();
		TackleAfterOneTouchdown ();
		Assert.True (Shown ("Tackled/RetryFreeButton"));
		Assert.False (Shown ("Tackled/RetryVideoButton"));
		int countdowns = Audio.countdown.playCount;
		Wait (5.05f);
		Assert.Equal ("0", TextOf ("Tackled/CountdownText"));
		Assert.Equal (countdowns + 4, Audio.countdown.playCount);
		Assert.False (Game.IsGameOver ());
		Wait (1f);
		Assert.True (Game.IsGameOver ());
	}
}
