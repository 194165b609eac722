/*
 * Drives a run from start to game over and holds the score. StartGame spawns the first field and
 * switches on the in-game UI, audio, slow motion, ads and recording, and Touchdown adds points.
 * Tackled either offers one retry or, once a retry was used, schedules GameOver two seconds later.
 * Retry resets the player and opponents on the current field, and RetryStartGame resumes play.
 * GameOver writes the high, total and last scores to ObscuredPrefs before the unlock, ad and
 * leaderboard calls. Other scripts read the static flags, as OpponentController reads
 * isGameStarted.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameController : MonoBehaviour
{
	static GameController Instance;

	public static bool isGamePaused;
	public static bool isGameStarted;
	public static bool isTackled;
	public static bool didRetry;

	public static float yardLength;

	ObscuredInt score;
	int badgeAchievedThisRun;  

	GameObject player;

	float lastTouchdownTime;
	bool isGameOver;

	void Awake ()
	{  
		Instance = this;

		// Statics keep their values across scene loads, so these flags are reset for each new
		// scene. isGamePaused is not reset here.
		isGameStarted = false;
		didRetry = false;
		isTackled = false;
		// 64.8 / 120 = 0.54 world units per yard.
		yardLength = FieldSpawner.FIELD_LENGTH / 120;
	}

	void Start ()
	{
		player = GameObject.FindWithTag ("Player");
		AudioManager.GetInstance ().TurnUpMusic ();
	}

	public void StartGame ()
	{
		// The flag makes a second call within a run do nothing.
		if (!isGameStarted) {
			isGameStarted = true;

			FieldSpawner.GetInstance ().SpawnFirstField ();
			UIController.GetInstance ().HideMainMenuUI ();
			UIController.GetInstance ().ShowInGameUI ();
			CameraAnimation.GetInstance ().AnimateStartGame ();
			SlowMoController.GetInstance ().EnableCanSlowMo (1f);
			AudioManager.GetInstance ().TurnDownMusic ();
			AudioManager.GetInstance ().PlayCrowdCheer ();
			AudioManager.GetInstance ().PlayCrowd ();
			AdsController.GetInstance ().ShowBannerAd ();
            if (!ObscuredPrefs.GetBool("DisableRecording"))
                EveryplayController.GetInstance().StartRecording(1f);

			ObscuredPrefs.SetInt ("GamesPlayed", ObscuredPrefs.GetInt ("GamesPlayed") + 1);  
		}
	}

	void DelayedSkillTutorial ()
	{
		UIController.GetInstance ().ShowSkillTutorial ();
	}

	public void Touchdown ()
	{
		// Touchdowns within 3 s of the previous call score nothing, and every call refreshes the
		// timer. Calls at 10, 12, 14 and 18 s therefore score only at 10 and 18.
		if (Time.time > lastTouchdownTime + 3) {
			score++;
			UIController.GetInstance ().ShowScoreUI ();
			AudioManager.GetInstance ().PlayTouchdown ();
		}
		lastTouchdownTime = Time.time;
	}

	public void Tackled ()
	{
		isTackled = true;

		// Retry sets didRetry, so only the first tackle shows the retry screen. A later tackle
		// ends the game after 2 s.
		if (!didRetry) {
			UIController.GetInstance ().ShowTackledUI ();
		} else {
			Invoke ("GameOver", 2f);
		}

		SetUpFightCloud ();
 
		CameraFollow.GetInstance ().CenterCameraOnFight ();

		PlayerController.GetInstance ().HidePlayer ();

		SlowMoController.GetInstance ().DisableSlowMo ();
		SlowMoController.GetInstance ().LockSlowMo ();

		// Restores normal speed in case the tackle came during slow motion.
		Time.timeScale = 1f;
		CameraFollow.GetInstance ().SetIdleSpeed (0);

		AudioManager.GetInstance ().CancelAllEffects ();
		AudioManager.GetInstance ().PlayWooBooDoo ();
		AudioManager.GetInstance ().PlayWhistle ();

		UISlowMoSkills.GetInstance().HandleTackled();
	}

	public void SetUpFightCloud ()
	{
		GameObject fightObj = GameObject.Find ("Fight");

		// Opponents that collide with an object tagged Fight deactivate themselves (see
		// OpponentController).
		fightObj.transform.position = player.transform.position;
	}

	public void HideFightCloud ()
	{
		GameObject fightObj = GameObject.Find ("Fight");
		// Parks the cloud at y = -50 rather than disabling it, because GameObject.Find locates
		// active objects only.
		fightObj.transform.position = new Vector3 (0, -50f, 0);
	}

	public void Retry ()
	{
		isTackled = false;
		// Clearing isGameStarted stops opponents from running until RetryStartGame sets it again.
		isGameStarted = false;
		didRetry = true;

		HideFightCloud ();
		PlayerController.GetInstance ().ShowPlayer ();  

		// With no score yet the player restarts 33 units above the current field's origin,
		// otherwise 2 units above it.
		if (score == 0) {
			Vector3 pos = new Vector3 (FieldSpawner.GetInstance ().GetCurrentField ().transform.position.x, FieldSpawner.GetInstance ().GetCurrentField ().transform.position.y + 33f, 0);
			player.transform.position = pos;
			Instantiate (Resources.Load ("RetryDummies"), pos, Quaternion.identity);
		} else {
			Vector3 pos = new Vector3 (FieldSpawner.GetInstance ().GetCurrentField ().transform.position.x, FieldSpawner.GetInstance ().GetCurrentField ().transform.position.y + 2f, 0);
			player.transform.position = pos;
			Instantiate (Resources.Load ("RetryDummies"), pos, Quaternion.identity);
		}

		CameraFollow.GetInstance ().SetCameraRetry ();
		OpponentPooler.GetInstance ().DisableAllOpponents ();
		// isRetry true keeps the current wave colour, and the score serves as the wave number.
		OpponentSpawner.GetInstance().SpawnWave(true, score);

		UIController.GetInstance ().HideTackledUI ();
		UIController.GetInstance ().ShowRetryUI ();

		UISlowMoSkills.GetInstance().HandleRetry();
	} 

	public void RetryStartGame ()
	{  
		isGameStarted = true;
		CameraFollow.GetInstance ().SetIdleSpeed (5);  

		UIController.GetInstance ().HideRetryUI ();  

		player.GetComponent<PlayerController> ().Retry ();  

		SlowMoController.GetInstance ().UnlockSlowMo ();
	}

	public void PauseGame ()
	{
		isGamePaused = true;
		SlowMoController.GetInstance ().LockSlowMo ();
		UIController.GetInstance ().ShowPauseUI ();
		AudioManager.GetInstance ().PauseMute ();
		// A timeScale of 0 halts all movement scaled by Time.deltaTime, including the opponents'
		// running and jumping.
		Time.timeScale = 0;
	}

	public void UnpauseGame ()
	{
		isGamePaused = false;
		SlowMoController.GetInstance ().UnlockSlowMo ();
		UIController.GetInstance ().HidePauseUI ();
		AudioManager.GetInstance ().PauseUnmute ();
		Time.timeScale = 1;
	}

	public void GameOver ()
	{
		isGameOver = true;

		player.gameObject.SetActive (false);

		CheckForHighScore ();
		UpdateTotalScore ();
		UpdateLastScores ();

		SlowMoController.GetInstance ().DisableSlowMo ();
		SlowMoController.GetInstance ().LockSlowMo ();

		AudioManager.GetInstance ().PlayGameOver ();
		AudioManager.GetInstance ().StopMusic ();
		AudioManager.GetInstance ().StopCrowd ();
		AudioManager.GetInstance ().PlayCrowdCheer ();

		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();  
		PlayerUnlocker.GetInstance ().CheckAwayUnlocks ();

		UIController.GetInstance ().HideInGameUI ();  
		UIController.GetInstance ().HideTackledUI (); 
		UIController.GetInstance ().ShowGameOverUI ();  
		UIController.GetInstance ().HideSlowMoSkillsUI ();  

		AdsController.GetInstance ().HideBannerAd ();
		AdsController.GetInstance ().HandleInterstitials ();
		UnityAnalyticsEvents.GetInstance ().SendGameOverEvent ();

		SocialController.GetInstance ().UpdateLeaderbaords ();
		SocialController.GetInstance ().CheckAchievements ();

        EveryplayController.GetInstance().StopRecording(1.5f);
    }

	void CheckForHighScore ()
	{
		// The comparison is strictly greater, so tying the high score writes nothing.
		if (score > ObscuredPrefs.GetInt ("HighScore")) {
			ObscuredPrefs.SetInt ("HighScore", score);
		}
	}

	void UpdateTotalScore ()
	{
		ObscuredPrefs.SetInt ("TotalScore", ObscuredPrefs.GetInt ("TotalScore") + score);
	}

	void UpdateLastScores ()
	{
		// Moves the previous run's score back one slot before overwriting it: after runs of 5 then
		// 9, LastLastRunScore is 5 and LastRunScore is 9.
		ObscuredPrefs.SetInt ("LastLastRunScore", ObscuredPrefs.GetInt ("LastRunScore"));
		ObscuredPrefs.SetInt ("LastRunScore", score);
	}

	public bool GetDidRetry ()
	{
		return didRetry;
	}

	public int GetScore ()
	{
		return score;
	}

	public bool IsGameOver ()
	{
		return isGameOver;
	}

	public void SetBadgeAchievedThisRun (int value)
	{
		badgeAchievedThisRun = value;
	}

	public int GetBadgeAchievedThisRun ()
	{
		return badgeAchievedThisRun;
	}

	public GameObject GetPlayer ()
	{
		return player;
	}

	public static GameController GetInstance ()
	{
		return Instance;
	}
}
