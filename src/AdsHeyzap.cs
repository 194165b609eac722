/*
 * Connects the Heyzap ad SDK to the game. The first Start in a process starts the SDK and
 * registers display listeners for banner, interstitial and rewarded ads. Later Starts only hide
 * the banner. The interstitial and rewarded listeners follow one pattern. On "show" they save in
 * PlayerPrefs whether music and sound were on, mute them and set timeScale to 0. On each closing
 * state they read those saved flags back, unmute only what had been on, and set timeScale back to
 * 1.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class AdsHeyzap : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives this component and scene changes: the SDK start and listener
	/// registration run at most once per process.
	/// </summary>
	private static bool isInit;

	/// <summary>
	/// Checked only inside the one-time init block and cleared after use, so the test suite opens
	/// at most once.
	/// </summary>
	private static bool showTestSuite = false;

	// Use this for initialization
	void Start () 
	{
		// Runs on every Start, including after init, so each scene that holds this component
		// begins with the banner hidden.
		HZBannerAd.hide ();

		if (!isInit)
		{
			HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			SetUpInterstitialListener ();
            SetUpRewardedVideoListener();
            setUpBannerDisplayListener();

			if (showTestSuite)
			{
				HeyzapAds.showMediationTestSuite ();
				showTestSuite = false;
			}

			isInit = true;
		}

	}
		

	private void setUpBannerDisplayListener() 
	{
		// The delegate gets the state as a string and compares it with fixed literals, so a state
		// spelled any other way is ignored.
		HZBannerAd.AdDisplayListener listener = delegate(string adState, string adTag) 
		{
			if(adState == "loaded") 
			{
				// A banner that finishes loading after the game has ended is hidden at once, so it
				// does not stay over the game-over screen.
				if(GameController.GetInstance().IsGameOver()) 
				{
					HZBannerAd.hide ();
				}
			}
			if(adState == "error") 
			{
				HZBannerAd.hide ();
			}
			if(adState == "click") 
			{
                GameController.GetInstance().PauseGame();
			}
		};

		HZBannerAd.setDisplayListener(listener);
	}

	private void SetUpInterstitialListener() 
	{
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) 
		{
			// The saved "WasMusicEnabled" and "WasSoundEnabled" keys are the only input the
			// closing branches use. For example, with music "true" and sfx "false" the keys become
			// "true" and "false", and on hide only music is unmuted.
			if(adState.Equals("show")) 
			{
                if (PlayerPrefs.GetString("music") == "true")
                {
                    PlayerPrefs.SetString("WasMusicEnabled", "true");
                        AudioManager.GetInstance().MuteMusic();
                }
                else
                {
                    PlayerPrefs.SetString("WasMusicEnabled", "false");
                }
                // sfx
                if (PlayerPrefs.GetString("sfx") == "true")
                {
                    PlayerPrefs.SetString("WasSoundEnabled", "true");
                        AudioManager.GetInstance().MuteSound();
                }
                else
                {
                    PlayerPrefs.SetString("WasSoundEnabled", "false");
                }

                // Setting timeScale to 0 freezes time-scaled gameplay while the ad covers the
                // screen. Every closing branch below restores it to 1.
                Time.timeScale = 0;
			}
			if(adState.Equals("hide")) 
			{
                if (PlayerPrefs.GetString("WasMusicEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteMusic();
                }
				
                if (PlayerPrefs.GetString("WasSoundEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteSound();
                }


				Time.timeScale = 1;
			}
			if(adState.Equals("click")) 
			{
			}
			// Mirrors "hide", so a show that fails after "show" does not leave the game muted and
			// frozen.
			if(adState.Equals("failed")) 
			{
                if (PlayerPrefs.GetString("WasMusicEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteMusic();
                }
                
                if (PlayerPrefs.GetString("WasSoundEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteSound();
                }

				Time.timeScale = 1;
			}
			if(adState.Equals("available")) 
			{

			}
			if(adState.Equals("fetched_failed")) 
			{
			}
			if(adState.Equals("audio_starting")) {
			}
			if(adState.Equals("audio_finished")) {
			}
		};

		HZInterstitialAd.setDisplayListener(listener);

	}
		
	private void SetUpRewardedVideoListener() 
	{
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) 
		{
			// Same save-mute-freeze step as the interstitial listener. Both listeners write the
			// same keys, so the last "show" decides what gets restored.
			if(adState.Equals("show") ) 
			{
                if (PlayerPrefs.GetString("music") == "true")
                {
                    PlayerPrefs.SetString("WasMusicEnabled", "true");
                        AudioManager.GetInstance().MuteMusic();
                }
                else
                {
                    PlayerPrefs.SetString("WasMusicEnabled", "false");
                }
                // sfx
                if (PlayerPrefs.GetString("sfx") == "true")
                {
                    PlayerPrefs.SetString("WasSoundEnabled", "true");
                        AudioManager.GetInstance().MuteSound();
                }
                else
                {
                    PlayerPrefs.SetString("WasSoundEnabled", "false");
                }
                Time.timeScale = 0;
			}
			if(adState.Equals("hide")) 
			{
                if (PlayerPrefs.GetString("WasMusicEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteMusic();
                }
                
                if (PlayerPrefs.GetString("WasSoundEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteSound();
                }

				Time.timeScale = 1;
			}
			if(adState.Equals("click")) 
			{
			}
			if(adState.Equals("failed")) 
			{
                if (PlayerPrefs.GetString("WasMusicEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteMusic();
                }
                
                if (PlayerPrefs.GetString("WasSoundEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteSound();
                }


				Time.timeScale = 1;
			}
			if(adState.Equals("available")) 
			{

			}
			if(adState.Equals("fetched_failed")) 
			{
			}
			// The player is rewarded before audio and time are restored. Only this state calls
			// RewardPlayer; "incomplete" just restores.
			if(adState.Equals("incentivized_result_complete"))
			{
				Debug.Log ("heyzap reward completed");
				AdsController.GetInstance ().RewardPlayer ();

                if (PlayerPrefs.GetString("WasMusicEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteMusic();
                }
                
                if (PlayerPrefs.GetString("WasSoundEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteSound();
                }
                
				Time.timeScale = 1;
			}
			if (adState.Equals ("incentivized_result_incomplete"))
			{
                if (PlayerPrefs.GetString("WasMusicEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteMusic();
                }
                
                if (PlayerPrefs.GetString("WasSoundEnabled") == "true")
                {
                		AudioManager.GetInstance().UnmuteSound();
                }
                
				Time.timeScale = 1;
			}
		};

		HZIncentivizedAd.setDisplayListener (listener);
	}
}
