/*
 * Wraps the Unity Social API backed by Google Play Games. A single persistent instance activates
 * the platform on wake and tries to sign in unless an earlier launch sign-in failed or was
 * declined. Other methods report the stored high and total scores to two leaderboards and report
 * full progress for each team achievement whose unlock flag is set in ObscuredPrefs. They also
 * open the leaderboard or achievement screens, signing in first when needed. The CanceledLogin
 * flag holds the outcome of the automatic sign-in, so after a failure later launches do not try
 * again.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using CodeStage.AntiCheat.ObscuredTypes;

public class SocialController : MonoBehaviour {

	private static SocialController instance;

	//  LEADERBOARDS
	const string leaderboardIDbest = "YOUR_LEADERBOARD_ID_BEST";
	const string leaderboardIDtotal = "YOUR_LEADERBOARD_ID_TOTAL";

	//  ACHIEVEMENTS
	//  Team unlocks
	const string buffalo = "YOUR_ACHIEVEMENT_ID_BUFFALO";
	const string miami = "YOUR_ACHIEVEMENT_ID_MIAMI";
	const string newengland = "YOUR_ACHIEVEMENT_ID_NEWENGLAND";
	const string newyork1 = "YOUR_ACHIEVEMENT_ID_NEWYORK1";
	const string newyork2 = "YOUR_ACHIEVEMENT_ID_NEWYORK2";
	const string baltimore = "YOUR_ACHIEVEMENT_ID_BALTIMORE";
	const string cincinnati = "YOUR_ACHIEVEMENT_ID_CINCINNATI";
	const string cleveland = "YOUR_ACHIEVEMENT_ID_CLEVELAND";
	const string pittsburgh = "YOUR_ACHIEVEMENT_ID_PITTSBURGH";
	const string huston = "YOUR_ACHIEVEMENT_ID_HUSTON";
	const string indianapolis = "YOUR_ACHIEVEMENT_ID_INDIANAPOLIS";
	const string jacksonville = "YOUR_ACHIEVEMENT_ID_JACKSONVILLE";
	const string tennessee = "YOUR_ACHIEVEMENT_ID_TENNESSEE";
	const string denver = "YOUR_ACHIEVEMENT_ID_DENVER";
	const string kansas = "YOUR_ACHIEVEMENT_ID_KANSAS";
	const string oakland = "YOUR_ACHIEVEMENT_ID_OAKLAND";
	const string sandiego = "YOUR_ACHIEVEMENT_ID_SANDIEGO";
	const string dallas = "YOUR_ACHIEVEMENT_ID_DALLAS";
	const string philadelphia = "YOUR_ACHIEVEMENT_ID_PHILADELPHIA";
	const string washington = "YOUR_ACHIEVEMENT_ID_WASHINGTON";
	const string chicago = "YOUR_ACHIEVEMENT_ID_CHICAGO";
	const string detroit = "YOUR_ACHIEVEMENT_ID_DETROIT";
	const string greenbay = "YOUR_ACHIEVEMENT_ID_GREENBAY";
	const string minnesota = "YOUR_ACHIEVEMENT_ID_MINNESOTA";
	const string atlanta = "YOUR_ACHIEVEMENT_ID_ATLANTA";
	const string carolina = "YOUR_ACHIEVEMENT_ID_CAROLINA";
	const string neworlean = "YOUR_ACHIEVEMENT_ID_NEWORLEAN";
	const string tampabay = "YOUR_ACHIEVEMENT_ID_TAMPABAY";
	const string arizona = "YOUR_ACHIEVEMENT_ID_ARIZONA";
	const string stlouis = "YOUR_ACHIEVEMENT_ID_STLOUIS";
	const string sanfrancisco = "YOUR_ACHIEVEMENT_ID_SANFRANCISCO";
	const string seattle = "YOUR_ACHIEVEMENT_ID_SEATTLE";
	const string tdhero = "tdhero";

	void Awake(){

		//Singleton
		if (instance != null){
			Destroy(gameObject);
			// Returning here stops a duplicate from activating the platform again or starting
			// another sign-in.
			return;
		} else {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}

		// Set up Advanced Play Games use. Activate ISocialPlatform allows static calls to Social
		GooglePlayGames.PlayGamesPlatform.Activate();
        
        //  First time check if user wants to login on launch
		if (!Social.localUser.authenticated && !ObscuredPrefs.GetBool ("CanceledLogin")) {
			// Only this launch sign-in is gated by CanceledLogin; LogIn and the show methods try
			// to sign in regardless.
			Auth ();
		}

	}

	/// <summary>
	/// Success clears CanceledLogin. Failure shows an alert and sets it, after which Awake never
	/// calls Auth again, because LogIn does not clear the flag.
	/// </summary>
	void Auth() {
		// Authenticate user
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've logged in");
				ObscuredPrefs.SetBool ("CanceledLogin", false);
			} else{
				Debug.Log("You've failed to log in");
				ShowNativeAuthError ();
				ObscuredPrefs.SetBool ("CanceledLogin", true);
			}
		});
	}


	void ShowNativeAuthError() {
		UnityAndroidExtras.instance.alert ("Failed to sign in. Please check your network connection and try again", "OK");
	}

	/// <summary>
	/// Sends both stored totals on every call. Nothing is reported or queued while the user is
	/// signed out.
	/// </summary>
	public void UpdateLeaderbaords() {

		if (Social.localUser.authenticated) {
			Debug.Log ("Reporting scores to leaderboard");
			//  Report your highscore, this method checks if you've scored higher before reporting.
			ReportScore (ObscuredPrefs.GetInt ("HighScore"), leaderboardIDbest);
			//  Report your totalscore, this method checks if you've scored higher before reporting.
			ReportScore (ObscuredPrefs.GetInt ("TotalScore"), leaderboardIDtotal);
		} 
		else {
			Debug.Log ("Cannot report score to leaderboard. User not authenticated");
		}
	}

	/// <summary>
	/// Each call reports every unlocked team again, including teams reported before. random and
	/// default have no entry here, so they never produce an achievement.
	/// </summary>
	public void CheckAchievements() {

		//  Check for achievements if user is authenticated
		//  Teams
		if (Social.localUser.authenticated) {
			
			Debug.Log ("user authenticated, checking achievements!");
			if (ObscuredPrefs.GetBool ("buffalo")) {
				UnlockAchievement (buffalo);
			}
			if (ObscuredPrefs.GetBool ("miami")) {
				UnlockAchievement (miami);
			}
			if (ObscuredPrefs.GetBool ("newengland")) {
				UnlockAchievement (newengland);
			}
			if (ObscuredPrefs.GetBool ("newyork1")) {
				UnlockAchievement (newyork1);
			}
			if (ObscuredPrefs.GetBool ("newyork2")) {
				UnlockAchievement (newyork2);
			}
			if (ObscuredPrefs.GetBool ("baltimore")) {
				UnlockAchievement (baltimore);
			}
			if (ObscuredPrefs.GetBool ("cincinnati")) {
				UnlockAchievement (cincinnati);
			}
			if (ObscuredPrefs.GetBool ("cleveland")) {
				UnlockAchievement (cleveland);
			}
			if (ObscuredPrefs.GetBool ("pittsburgh")) {
				UnlockAchievement (pittsburgh);
			}
			if (ObscuredPrefs.GetBool ("huston")) {
				UnlockAchievement (huston);
			}
			if (ObscuredPrefs.GetBool ("indianapolis")) {
				UnlockAchievement (indianapolis);
			}
			if (ObscuredPrefs.GetBool ("jacksonville")) {
				UnlockAchievement (jacksonville);
			}
			if (ObscuredPrefs.GetBool ("tennessee")) {
				UnlockAchievement (tennessee);
			}
			if (ObscuredPrefs.GetBool ("denver")) {
				UnlockAchievement (denver);
			}
			if (ObscuredPrefs.GetBool ("kansas")) {
				UnlockAchievement (kansas);
			}
			if (ObscuredPrefs.GetBool ("oakland")) {
				UnlockAchievement (oakland);
			}
			if (ObscuredPrefs.GetBool ("sandiego")) {
				UnlockAchievement (sandiego);
			}
			if (ObscuredPrefs.GetBool ("dallas")) {
				UnlockAchievement (dallas);
			}
			if (ObscuredPrefs.GetBool ("philadelphia")) {
				UnlockAchievement (philadelphia);
			}
			if (ObscuredPrefs.GetBool ("washington")) {
				UnlockAchievement (washington);
			}
			if (ObscuredPrefs.GetBool ("chicago")) {
				UnlockAchievement (chicago);
			}
			if (ObscuredPrefs.GetBool ("detroit")) {
				UnlockAchievement (detroit);
			}
			if (ObscuredPrefs.GetBool ("greenbay")) {
				UnlockAchievement (greenbay);
			}
			if (ObscuredPrefs.GetBool ("minnesota")) {
				UnlockAchievement (minnesota);
			}
			if (ObscuredPrefs.GetBool ("atlanta")) {
				UnlockAchievement (atlanta);
			}
			if (ObscuredPrefs.GetBool ("carolina")) {
				UnlockAchievement (carolina);
			}
			if (ObscuredPrefs.GetBool ("neworlean")) {
				UnlockAchievement (neworlean);
			}
			if (ObscuredPrefs.GetBool ("tampabay")) {
				UnlockAchievement (tampabay);
			}
			if (ObscuredPrefs.GetBool ("arizona")) {
				UnlockAchievement (arizona);
			}
			if (ObscuredPrefs.GetBool ("stlouis")) {
				UnlockAchievement (stlouis);
			}
			if (ObscuredPrefs.GetBool ("sanfrancisco")) {
				UnlockAchievement (sanfrancisco);
			}
			if (ObscuredPrefs.GetBool ("seattle")) {
				UnlockAchievement (seattle);
			}

			// tdhero is both the prefs key and the achievement ID passed to the platform, while
			// the other constants differ from their prefs keys.
			if(ObscuredPrefs.GetBool(tdhero)) {
				UnlockAchievement(tdhero);
			}

		}
	}

	public void UnlockAchievement(string achievementID) {

		// Progress 100.0 marks the achievement complete in the Social API. The callback only logs,
		// so a failed report is not retried here.
		Social.ReportProgress(achievementID, 100.0f, (bool result) => {
			if (result) {
				Debug.Log("Successfully reported achievement progress " + achievementID );
			}
			else {
				Debug.Log("Failed to report achievement " + achievementID);
			}
		});

	}

	/// <summary>
	/// Reports the value as given and only logs the outcome; score is captured by the callback for
	/// its log line.
	/// </summary>
	public void ReportScore(long score, string leaderboardID) {

		Debug.Log ("Reporting score " + score + " on leaderboard " + leaderboardID);
		Social.ReportScore(score, leaderboardID, (bool success) => {
			Debug.Log((success) ? "Reported score successfully" : "Failed to report score");
			Debug.Log("Reported Score: " + score);
		});
	}

	public void ShowLeaderboard() {
		// When signed out, it asks for sign-in first and opens the Play Games leaderboard screen
		// only on success. The cast relies on Social.Active being the PlayGamesPlatform activated
		// in Awake.
		if (Social.localUser.authenticated) {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI ();
		} else {
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI ();

				} else {
					ShowNativeAuthError ();
				}
			});
		}
	}

	public void ShowAchievements() {
		// Follows the same sign-in-then-show path as ShowLeaderboard, opening the achievements
		// screen instead.
		if (Social.localUser.authenticated) {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowAchievementsUI ();
		} else {
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowAchievementsUI ();
				} else {
					ShowNativeAuthError ();
				}
			});
		}
	}


	/// <summary>
	/// Unlike Auth, this leaves CanceledLogin unchanged, so a successful manual sign-in does not
	/// turn the automatic launch sign-in back on.
	/// </summary>
	public void LogIn() {
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've logged in");
			} else{
				Debug.Log("You've failed to log in");
				ShowNativeAuthError ();

			}
		});
	}

	/*** Used to log out ***/
	public void LogOut(){
		// Signs out through the Play Games instance directly, and CanceledLogin is left as it is.
		PlayGamesPlatform.Instance.SignOut ();
	}

	/// <summary>
	/// Returns null until some SocialController has woken.
	/// </summary>
	public static SocialController GetInstance() {
		return instance;
	}
}
