/*
 * Drives the game's screen-level UI by switching a fixed set of canvas GameObjects on and off, and
 * exposes one static instance that other scripts reach through GetInstance. Awake hides most
 * canvases, leaves the slow-motion skills panel on and shows the main menu. If the static
 * IsPlayerSelectionNeeded flag was set before the scene loaded, Awake also opens player select and
 * clears the flag. Animated shows fire the canvas Animator's Intro trigger. Animated hides fire
 * Outro, wait 0.5 s in a coroutine, then deactivate the canvas unless it was shown again in that
 * window. Update sends the Escape key through a priority chain of open canvases, and
 * OnApplicationPause pauses a running game that has no overlay open.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour {
	/// <summary>
	/// Static, so a value set before a scene load is still there for the next Awake, which acts on
	/// it once and resets it to false.
	/// </summary>
	public static bool IsPlayerSelectionNeeded;
	
	// Members
	public GameObject uiMainMenu;
	public GameObject uiPlayerSelect;
	public GameObject uiOptions;
	public GameObject uiGameOver;
	public GameObject uiInGame;
	public GameObject uiTackled;
	public GameObject uiScore;
	public GameObject uiPause;
	public GameObject uiRetry;
	public GameObject uiSlowMoSkills;
	public GameObject uiLoadingIAP;
	public GameObject uiQuit;
	public GameObject uiSkillTutorial;
	/// <summary>
	/// Canvas most recently shown with animation, cleared 0.5 s later by ResetCanvasShownAgain;
	/// HideCanvas compares against it so a hide that is already waiting does not switch off a
	/// canvas reopened meanwhile.
	/// </summary>
	GameObject canvasShownAgain;
	
	/// <summary>
	/// These sub-panels are read only by HandleBackButton, to decide which inner layer Escape
	/// closes first.
	/// </summary>
	[Header("Back Button only Objects")]
	public GameObject noAdError;
	public GameObject customize;
	public GameObject unlockAll;
	public GameObject boost;
	
	/// <summary>
	/// Null until Awake runs; if several controllers exist, the last one to wake is the one
	/// GetInstance returns.
	/// </summary>
	private static  UIController Instance = null;

	// Should only happen once
	private void Awake () {
		Instance = this;
		
		uiOptions.SetActive(false);
		uiGameOver.SetActive(false);
		uiInGame.SetActive(false);
		uiTackled.SetActive(false);
		uiScore.SetActive(false);
		uiPause.SetActive(false);
		uiRetry.SetActive(false);
		uiLoadingIAP.SetActive(false);
		// The slow-motion skills panel is the only canvas that starts active here besides the main
		// menu shown just below.
		uiSlowMoSkills.SetActive(true);
		uiQuit.SetActive(false);
		ShowMainMenuUI();
		
		if (IsPlayerSelectionNeeded == true) {
			ShowPlayerSelect();
			IsPlayerSelectionNeeded = false;
		}
	}
	
	void Update () {
		HandleBackButton();
	}

	/// <summary>
	/// Activates the canvas after firing its Intro trigger; for animated shows it also marks the
	/// canvas and schedules the mark to clear after 0.5 s, the same delay HideCanvas waits.
	/// </summary>
	private void ShowCanvas (GameObject canvas, bool isAnimated) {
		if (isAnimated == true) {
			AnimateIn(canvas);
			canvasShownAgain = canvas;
			Invoke("ResetCanvasShownAgain", 0.5f);
		}
		canvas.SetActive(true);
	}
	
	/// <summary>
	/// Must be run with StartCoroutine. Example: a hide starts at t=0 and the same canvas is shown
	/// again at t=0.3; at t=0.5 canvasShownAgain still equals it, so the canvas stays active and
	/// only a log line is written.
	/// </summary>
	private IEnumerator HideCanvas (GameObject canvas, bool isAnimated) {
		if (isAnimated == true) {
			AnimateOut(canvas);			
			yield return new WaitForSeconds(0.5f);
			if (canvasShownAgain != canvas) {
				canvas.SetActive(false);
			} else {
				Debug.Log("not hiding canvas cause it has been opened again");
			}
		} else {
			canvas.SetActive(false);
		}
	}
	
	private void ResetCanvasShownAgain () {
		canvasShownAgain = null;
	}
	
	/// <summary>
	/// Resetting Outro first keeps a leftover Outro trigger from a recent hide from firing after
	/// Intro; without an Animator it only logs, and the caller still toggles the canvas.
	/// </summary>
	private void AnimateIn (GameObject canvas) {
		Animator anim = canvas.GetComponent<Animator>();
		if (anim == null) 
		{
			Debug.Log("ANIMATOR DOES NOT EXISTS! ATTACH AN ANIMATOR TO THE CANVAS");
			return; 
		}
		
		anim.ResetTrigger("Outro");
		anim.SetTrigger("Intro");
	}
	
	private void AnimateOut (GameObject canvas) {
		Animator anim = canvas.GetComponent<Animator>();
		if (anim == null) 
		{ 
			Debug.Log("ANIMATOR DOES NOT EXISTS! ATTACH AN ANIMATOR TO THE CANVAS");
			return; 
		}
		
		anim.ResetTrigger("Intro");
		anim.SetTrigger("Outro");
	}

	// Public SHOW/HIDE Methods	
	public void ShowMainMenuUI () {
		ShowCanvas(uiMainMenu, true);
	}
	
	public void HideMainMenuUI () {
		StartCoroutine(HideCanvas(uiMainMenu, true));
	}
	
	/// <summary>
	/// Opening player select also fades out the main menu behind it.
	/// </summary>
	public void ShowPlayerSelect () {
		ShowCanvas(uiPlayerSelect, true);
		HideMainMenuUI();
	}
	
	/// <summary>
	/// The main menu comes back only while the game is not over, so closing player select that was
	/// opened from the game-over screen returns to that screen.
	/// </summary>
	public void HidePlayerSelect () {
		StartCoroutine(HideCanvas(uiPlayerSelect, true));
		if (GameController.GetInstance().IsGameOver() == false) {
			ShowMainMenuUI();
		}
	}
	
	public void ShowOptions () {
		ShowCanvas(uiOptions, true);
	}
	
	public void HideOptions () {
		StartCoroutine(HideCanvas(uiOptions, true));
	}
	
	public void ShowInGameUI () {
		ShowCanvas(uiInGame, true);
	}
	
	public void HideInGameUI () {
		StartCoroutine(HideCanvas(uiInGame, true));
	}
	
	/// <summary>
	/// Reads the Animator straight from uiInGame with no null check, unlike AnimateIn.
	/// </summary>
	public void BumpInGameBar () {
		Animator anim = uiInGame.GetComponent<Animator>();
		anim.SetTrigger("BumpBar");
	}
	
	void BumpInGameScore () {
		Animator anim = uiInGame.GetComponent<Animator>();
		anim.SetTrigger("BumpScore");
	}
	
	/// <summary>
	/// The score popup hides itself after 1.25 s and bumps the score display on the in-game HUD at
	/// the same time.
	/// </summary>
	public void ShowScoreUI () {
		ShowCanvas(uiScore, true);
		Invoke("HideScoreUI", 1.25f);
		BumpInGameScore();
	}
	
	public void HideScoreUI () {
		StartCoroutine(HideCanvas(uiScore, true));
	}
	
	public void ShowTackledUI () {
		ShowCanvas(uiTackled, true);
	}
	
	/// <summary>
	/// Shown with animation but hidden without it, so the tackled canvas disappears at once.
	/// </summary>
	public void HideTackledUI () {
		StartCoroutine(HideCanvas(uiTackled, false));
	}
	
	public void ShowRetryUI () {
		ShowCanvas(uiRetry, true);
	}
	
	public void HideRetryUI () {
		StartCoroutine(HideCanvas(uiRetry, true));
	}
	
	public void ShowGameOverUI () {
		ShowCanvas(uiGameOver, true);
	}
	
	public void HideGameOverUI () {
		StartCoroutine(HideCanvas(uiGameOver, true));
	}
	
	/// <summary>
	/// Pause, slow-motion and IAP-loading canvases switch without animation, so they need no
	/// Animator.
	/// </summary>
	public void ShowPauseUI () {
		ShowCanvas(uiPause, false);
	}
	
	public void HidePauseUI () {
		StartCoroutine(HideCanvas(uiPause, false));
	}
	
	public void ShowSlowMoSkillsUI () {
		ShowCanvas(uiSlowMoSkills, false);
	}
	
	public void HideSlowMoSkillsUI () {
		StartCoroutine(HideCanvas(uiSlowMoSkills, false));
	}
	
	public void ShowLoadingIAP () {
		ShowCanvas(uiLoadingIAP, false);
	}
	
	public void HideLoadingIAP () {
		StartCoroutine(HideCanvas(uiLoadingIAP, false));
	}
	
	public void ShowSocial () {
		SocialController.GetInstance().ShowLeaderboard();
	}
	
	/// <summary>
	/// The quit dialog and skill tutorial bypass ShowCanvas and HideCanvas and are toggled
	/// directly.
	/// </summary>
	public void ShowQuit () {
		uiQuit.SetActive(true);
	}
	
	public void HideQuit () {
		uiQuit.SetActive(false);
	}
	
	public void ShowSkillTutorial () {
		uiSkillTutorial.SetActive(true);
		// The seen flag is stored as soon as the tutorial opens, not when it is closed.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("TutorialSeen", true);
	}
	
	public void HideSkillTutorial () {
		uiSkillTutorial.SetActive(false);
	}

	/// <summary>
	/// Each Escape press plays the click sound, then acts only on the first active canvas in this
	/// order. The order matters because several canvases can be active together: with both uiPause
	/// and uiInGame active, Escape unpauses rather than pausing again.
	/// </summary>
	private void HandleBackButton () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			AudioManager.GetInstance().PlayButtonClick();
			
			if (uiQuit.activeSelf) {
				HideQuit();
			} else if (uiLoadingIAP.activeSelf) {
				HideLoadingIAP();
			} else if (uiPlayerSelect.activeSelf) {
				// Inside player select, the innermost open sub-panel closes first, and player
				// select itself only when none is open.
				if (customize.activeSelf) {
					UIPlayerSelect.GetInstance().EndCustomizationButton();
				} else if (unlockAll.activeSelf) {
					UIPlayerSelect.GetInstance().HideUnlockAll();
				} else if (boost.activeSelf) {
					UIPlayerSelect.GetInstance().HideBoost();
				} else {
					HidePlayerSelect();
				}
			} else if (uiGameOver.activeSelf) {
				// On the game-over screen, Escape reloads the current scene.
				Application.LoadLevel(Application.loadedLevel);
			} else if (uiSkillTutorial.activeSelf) {
				HideSkillTutorial();
			} else if (uiOptions.activeSelf) {
				HideOptions();
			} else if (uiMainMenu.activeSelf) {
				// From the main menu, Escape opens the quit dialog; a second press reaches the
				// uiQuit branch at the top and closes it.
				ShowQuit();
			} else if (uiTackled.activeSelf) {
				// On the tackled screen, an open no-ad error is dismissed first; otherwise Escape
				// ends the game.
				if (noAdError.activeSelf) {
					noAdError.SetActive(false);
				} else {
					GameController.GetInstance().GameOver();
				}				
			} else if (uiRetry.activeSelf) {
				// The retry screen ignores Escape and only shows a toast.
				UnityAndroidExtras.instance.makeToast("Back button is not available on this screen", 0);	
			} else if (uiPause.activeSelf) {
				GameController.GetInstance().UnpauseGame();
			} else if (uiInGame.activeSelf) {
				GameController.GetInstance().PauseGame();
			} else {
				Debug.Log("Something is not right");
				ShowMainMenuUI();
			}
		}
	}
	
	/// <summary>
	/// Pauses only when the in-game HUD is up and none of the tackled, retry, pause, game-over or
	/// tutorial overlays is open; on resume (isPaused false) nothing happens, so the game stays
	/// paused.
	/// </summary>
	void OnApplicationPause (bool isPaused) {
		if (isPaused == true) {
			if (
				uiInGame.activeSelf == true && 
				uiTackled.activeSelf == false &&
				uiRetry.activeSelf == false &&
				uiPause.activeSelf == false &&
				uiGameOver.activeSelf == false &&
				uiSkillTutorial.activeSelf == false
			) {
				GameController.GetInstance().PauseGame();
			}
		}
	}

	public static UIController GetInstance () {
		return Instance;
	}
}
