/*
 * Fills the game-over panel each time it is enabled: best and current score, a rate prompt on a
 * fixed cycle, store and achievement buttons, and a title that is either a badge or the default
 * panel. The public methods are button handlers that hand off to other controllers or reload the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIGameOver : MonoBehaviour {
	public Text scoreBest;
	public Text scoreTouchdowns;
	public GameObject ratePopUp;
	public GameObject shareReplay;
	public GameObject removeAds;
	public GameObject moreGames;
	public GameObject achievements;
	public GameObject getUp;
	public GameObject badge;
	public Image badgeImage;
	public Sprite[] badgeSprites;
	
	void OnEnable () {
		UpdateScoreboard();
		CheckRateConditions();
		SetButtons();
		SetTitle();
	}
	
	void CheckRateConditions () {
		// With Rated still false, the prompt appears when GamesPlayed is 4, 17, 30 and so on,
		// every 13 games.
		if ((ObscuredPrefs.GetInt("GamesPlayed") % 13) == 4 && ObscuredPrefs.GetBool("Rated") == false) {
			ShowRatePopUp();
		}
	}
	
	void UpdateScoreboard () {
		// Best score comes from saved prefs; touchdowns come from the run that just ended.
		scoreBest.text = ObscuredPrefs.GetInt("HighScore").ToString();
		scoreTouchdowns.text = GameController.GetInstance().GetScore().ToString();
	}
	
	void SetButtons () {
		if (ObscuredPrefs.GetBool("DisableRecording") == true) {
			shareReplay.GetComponent<Button>().interactable = false;
		}
		
		if (ObscuredPrefs.GetBool("AdsRemoved") == true) {
			removeAds.SetActive(false);
			moreGames.SetActive(true);
		} else {
			removeAds.SetActive(true);
			moreGames.SetActive(false);
		}	
		
		// The share button is always hidden after its interactable state is set, and achievements
		// are always shown.
		shareReplay.SetActive(false);
		achievements.SetActive(true);
	}
	
	void SetTitle () {
		int badgeNumber = GameController.GetInstance().GetBadgeAchievedThisRun();
		
		// 0 means no badge this run; badge n shows badgeSprites[n-1], so badge 1 uses element 0
		// and the array needs an entry for the highest badge number.
		if (badgeNumber == 0) {
			getUp.SetActive(true);
			badge.SetActive(false);
		} else {
			getUp.SetActive(false);
			badge.SetActive(true);
			badgeImage.sprite = badgeSprites[badgeNumber - 1];
		}
	}
	
	public void PlayAgain () {
		// Reloading the scene restarts the game; UIController.IsPlayerSelectionNeeded is not set
		// here, so the main menu appears.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void ShowPlayerSelect () {
		UIController.GetInstance().ShowPlayerSelect();
	}
	
	public void ShareNative () {
		Share.GetInstance().ShareScore();
	}
	
	public void ShareEveryplay () {
		// Recording is stopped before the replay is shared.
		EveryplayController.GetInstance().StopRecording(0);
		EveryplayController.GetInstance().ShareReplay();
	}
	
	public void RemoveAds () {
		UnibillIntegration.GetInstance().PurchaseItem("com.ixbedor.touchdownhero2.removeads");
	}
	
	public void MoreGames () {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=cherrypick+games");
	}
	
	public void ShowAchievements () {
		SocialController.GetInstance().ShowAchievements();
	}
	
	public void ShowLeaderboards () {
		SocialController.GetInstance().ShowLeaderboard();
	}
	
	void ShowRatePopUp () {
		ratePopUp.SetActive(true);
	}
	
	public void HideRatePopUp () {
		ratePopUp.SetActive(false);
	}
	
	public void Rate () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixbedor.touchdownhero2");
		// Rated is saved as soon as the store page opens, which stops future prompts; the popup
		// closes 0.5 s later.
		ObscuredPrefs.SetBool("Rated", true);
		Invoke("HideRatePopUp", 0.5f);
	}
}
