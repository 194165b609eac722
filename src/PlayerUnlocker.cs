/*
 * Stores team and away-uniform unlock state in ObscuredPrefs and decides when each unlock is
 * earned. One persistent instance survives scene loads. On Start it grants the two starting teams
 * once, then, also once, seeds the last two run scores from the high score and runs the team
 * checks again. CheckTeamUnlocks compares the stored high score, total score, games played and
 * last two run scores against per-team thresholds. CheckAwayUnlocks adds the run's score to a
 * running total for the current team. Each unlock sets the team key, a per-team new flag and the
 * shared NewUnlock flag.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerUnlocker : MonoBehaviour {

	static PlayerUnlocker Instance;
	//  For New Team Unlocks indicator
	public UINewBadge uiNewBadge;

	//  Team Unlock IDs:
	//  DONT TOUCH THESE! If you're changing the prefab IDs in 'ALL TEAM PREFABS, change the name here aswell'
	public static string[] IDs = 
	{
		"random", "default", "buffalo", "miami", "newengland", "newyork1", "newyork2", "baltimore", "cincinnati",
		"cleveland", "pittsburgh", "huston", "indianapolis", "jacksonville", "tennessee", "denver", "kansas", 
		"oakland", "sandiego", "dallas", "philadelphia", "washington", "chicago", "detroit", "greenbay", "minnesota",
		"atlanta", "carolina", "neworlean", "tampabay", "arizona", "stlouis", "sanfrancisco", "seattle", "tdhero"
	};		

	List<string> unlockedTeams;

	void Awake(){

		//Singleton
		if (Instance != null){
			Destroy(gameObject);
		} else {
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}


	void Start () {
		
		HandleFirstLaunchUnlocks ();

		BugfixUnlockTwiceInARow ();
		
	}

	void HandleFirstLaunchUnlocks () {

		// The flag reads false until it is set below, so random and default are unlocked only on
		// the first launch with empty prefs.
		if (!ObscuredPrefs.GetBool ("FirstLaunchUnlocks")) {

			UnlockTeam ("random");
			UnlockTeam ("default");

            ObscuredPrefs.SetBool("FirstLaunchUnlocks", true);
        }
	}

	/// <summary>
	/// Runs once, guarded by its flag. Copying the high score into both last-run slots lets players
	/// whose best already meets a scoreTwiceInARow threshold qualify. For example, a high score of
	/// 10 satisfies the tampabay (5), jacksonville (7) and dallas (10) checks.
	/// </summary>
	void BugfixUnlockTwiceInARow() {
		//  Because this is a new way of unlocking teams we need to check if the user is allready qualified
		//  for twice in a row unlock. For this we need to make sure the previous last score equals last score.
		if (!ObscuredPrefs.GetBool ("BugfixUnlock")) {
			//  GET THE HIGHSCORE
			int highScore = ObscuredPrefs.GetInt ("HighScore");

			//  SET LAST SCORE AND LASTLAST SCORE TO HIGHSCORE
			ObscuredPrefs.SetInt ("LastRunScore", highScore);
			ObscuredPrefs.SetInt ("LastLastRunScore", highScore);

			//  Check team unlocks again
			CheckTeamUnlocks ();
			Debug.Log ("Checked team unlocks after update");

			ObscuredPrefs.SetBool("BugfixUnlock", true);

			//  Show new badge on the upgrades button in the main menu
			if(ObscuredPrefs.GetInt ("HighScore") > 0) {
				uiNewBadge.UpdateBadgeVisibility ();
			}
		}
	}	

	/*  Testing methodes used for debugging purposing. These methodes should never be 
	 *  called in release  
	 * 
	*/ 	void LockAll() {

		Debug.Log ("Locking all teams and uniforms");

		// Clear the unibiller transactions (receipts) storage
		Unibiller.clearTransactions ();

		// Delete all player stats  
		ObscuredPrefs.DeleteAll();
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Sets AdsRemoved and both unlock flags for every ID, including random and default, so each
	/// one is also marked as new.
	/// </summary>
	public void UnlockAll() {

		Debug.Log ("Unlocking all teams and uniforms");

		// Set removeads to true
		ObscuredPrefs.SetBool ("AdsRemoved", true);

		// Set all unlocks to true
		for(int i = 0; i < IDs.Length; i++) {
			UnlockTeam (IDs [i]);
			UnlockAway (IDs [i]);
		}
	}

	/// <summary>
	/// Each team is checked on its own, so the order of these calls does not change which teams
	/// unlock; any one positive requirement that is met is enough. tdhero has every requirement at
	/// zero and unlocks only through the Liked flag. For example, a high score of 6 with a total of
	/// 20 unlocks philadelphia, washington, atlanta and carolina, but not stlouis, which needs 7 or
	/// 50.
	/// </summary>
	public void CheckTeamUnlocks() {
        CheckTeam(ID: "philadelphia", bestReq: 2, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "washington", bestReq: 4, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "atlanta", bestReq: 5, totalReq: 15, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "carolina", bestReq: 6, totalReq: 30, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "stlouis", bestReq: 7, totalReq: 50, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "tampabay", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 5);
        CheckTeam(ID: "neworlean", bestReq: 8, totalReq: 100, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "tennessee", bestReq: 9, totalReq: 125, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "jacksonville", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 7);
        CheckTeam(ID: "huston", bestReq: 10, totalReq: 150, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "indianapolis", bestReq: 11, totalReq: 200, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "pittsburgh", bestReq: 13, totalReq: 250, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "dallas", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 10);
        CheckTeam(ID: "sandiego", bestReq: 14, totalReq: 300, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "oakland", bestReq: 15, totalReq: 350, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "kansas", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 12);
        CheckTeam(ID: "newyork1", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 13);
        CheckTeam(ID: "buffalo", bestReq: 17, totalReq: 400, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "miami", bestReq: 18, totalReq: 450, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "cincinnati", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 17);
        CheckTeam(ID: "baltimore", bestReq: 19, totalReq: 500, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "chicago", bestReq: 0, totalReq: 0, gamesPlayedReq: 25, scoreTwiceInARow: 0);
        CheckTeam(ID: "newyork2", bestReq: 0, totalReq: 0, gamesPlayedReq: 50, scoreTwiceInARow: 0);
        CheckTeam(ID: "detroit", bestReq: 0, totalReq: 0, gamesPlayedReq: 75, scoreTwiceInARow: 0);
        CheckTeam(ID: "greenbay", bestReq: 0, totalReq: 0, gamesPlayedReq: 100, scoreTwiceInARow: 0);
        CheckTeam(ID: "seattle", bestReq: 0, totalReq: 0, gamesPlayedReq: 150, scoreTwiceInARow: 0);
        CheckTeam(ID: "minnesota", bestReq: 0, totalReq: 0, gamesPlayedReq: 200, scoreTwiceInARow: 0);
        CheckTeam(ID: "sanfrancisco", bestReq: 0, totalReq: 0, gamesPlayedReq: 250, scoreTwiceInARow: 0);
        CheckTeam(ID: "newengland", bestReq: 20, totalReq: 550, gamesPlayedReq: 0, scoreTwiceInARow: 0);
        CheckTeam(ID: "arizona", bestReq: 0, totalReq: 0, gamesPlayedReq: 300, scoreTwiceInARow: 0);
        CheckTeam(ID: "denver", bestReq: 0, totalReq: 0, gamesPlayedReq: 350, scoreTwiceInARow: 0);
        CheckTeam(ID: "cleveland", bestReq: 0, totalReq: 0, gamesPlayedReq: 400, scoreTwiceInARow: 0);
        CheckTeam(ID: "tdhero", bestReq: 0, totalReq: 0, gamesPlayedReq: 0, scoreTwiceInARow: 0);
    }
		
	/// <summary>
	/// Skips teams that are already unlocked. The requirements are alternatives: each positive one
	/// is tested in turn, the first one met unlocks and returns, and a zero requirement is ignored.
	/// The twice-in-a-row test needs both LastRunScore and LastLastRunScore at or above the
	/// threshold, so a threshold of 7 with runs of 9 and 6 fails.
	/// </summary>
	void CheckTeam (string ID, int bestReq, int totalReq, int gamesPlayedReq, int scoreTwiceInARow) {

		if (!ObscuredPrefs.GetBool (ID)) {
			if (bestReq > 0) {
				if (ObscuredPrefs.GetInt ("HighScore") >= bestReq) {
					UnlockTeam (ID);
					return;
				}
			}
			if (totalReq > 0) {
				if (ObscuredPrefs.GetInt ("TotalScore") >= totalReq) {
					UnlockTeam (ID);
					return;
				}
			}
			if (gamesPlayedReq > 0) {
				if (ObscuredPrefs.GetInt ("GamesPlayed") >= gamesPlayedReq) {
					UnlockTeam (ID);
					return;
				}
			}
			if (scoreTwiceInARow > 0) {
				Debug.Log ("Checking twice in a row unlock for ID: " + ID);
				Debug.Log ("Last Score: " + ObscuredPrefs.GetInt ("LastRunScore"));
				Debug.Log ("Las last score: " + ObscuredPrefs.GetInt ("LastLastRunScore"));
				if (ObscuredPrefs.GetInt ("LastRunScore") >= scoreTwiceInARow) {
					if(ObscuredPrefs.GetInt("LastLastRunScore") >= scoreTwiceInARow){
						UnlockTeam (ID);
						return;
					}
				}
			}
			//  Special condition for TDHero to unlock on achieveing like on facebook
			//  This condition is ued in a separate method in the SocialController
			if (ID == "tdhero") {
				if (ObscuredPrefs.GetBool ("Liked")) {
					UnlockTeam (ID);
				}
			}

		}
	}

	/// <summary>
	/// Adds this run's score to a per-team counter keyed "Touchdowns" plus the current team ID,
	/// then unlocks the away uniform at 15 for default or 100 for any other team. Each call adds
	/// the score again, so calling twice for one run counts it twice. For example, default at 12
	/// scoring 4 reaches 16 and unlocks.
	/// </summary>
	public void CheckAwayUnlocks () {
        int goal = 100;
        int defaultGoal = 15;

        string ID = ObscuredPrefs.GetString ("CurrentPlayer");

        ObscuredPrefs.SetInt ("Touchdowns" + ID, ObscuredPrefs.GetInt ("Touchdowns" + ID) + GameController.GetInstance ().GetScore());
        //  CHECK IF CURRENT TEAM HAS ACHIEVED GOAL AND UNLOCK AWAY
        if(ID == "default") {
            if(ObscuredPrefs.GetInt("Touchdowns" + ID) >= defaultGoal) {

                if (!ObscuredPrefs.GetBool(ID + "_away_unlocked")) {
                    UnlockAway(ID);
                }
            }
        } else {
            if (ObscuredPrefs.GetInt("Touchdowns" + ID) >= goal) {
                if (!ObscuredPrefs.GetBool(ID + "_away_unlocked")) {
                    UnlockAway(ID);
                }
            }
        }
    }


	/// <summary>
	/// Marks the team as owned, flags it as new for per-team display and sets the shared NewUnlock
	/// flag. Calling again for an owned team sets the new flags again.
	/// </summary>
	void UnlockTeam(string ID) {
		ObscuredPrefs.SetBool (ID, true);
		ObscuredPrefs.SetBool (ID + "_isNew" , true);
		ObscuredPrefs.SetBool ("NewUnlock", true);
		Debug.Log ("Unlocked team: " + ID);
	}

	void UnlockAway(string ID) {
		ObscuredPrefs.SetBool (ID + "_away_unlocked", true);
		ObscuredPrefs.SetBool (ID + "_isNewAway", true);
		ObscuredPrefs.SetBool ("NewUnlock", true);
	}

	/// <summary>
	/// Leaves out the first ID, random, so the 35 IDs give 34.
	/// </summary>
	public int GetTeamsAmount() {
		return IDs.Length - 1;
	}

	public int GetUnlockedTeamsAmount() {
		int i = 0;
		// Starting at index 1 skips random, matching GetTeamsAmount.
		for(int x = 1; x < IDs.Length; x++) {
			if (ObscuredPrefs.GetBool (IDs [x])) {
				i++;
			}
		}
		return i;
	}

	public int GetUnlockedAwaysAmount() {
		int i = 0;
		// Starting at 0, unlike the team count, means an away flag on random is counted too;
		// UnlockAll sets one.
		for(int x = 0; x < IDs.Length; x++) {
			if(ObscuredPrefs.GetBool(IDs[x] + "_away_unlocked")) {
				i++;
			}
		}
		return i;
	}

	public static PlayerUnlocker GetInstance() {
		return Instance;
	}
}
