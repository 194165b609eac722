/*
 * Runs the tackled panel. On enable it chooses a free or video retry button, starts a five-second
 * countdown and hides the no-ad error. Once the count passes zero the game ends, unless the error
 * is showing or a video was started. Closing the error also ends the game if time has already run
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UITackled : MonoBehaviour {

    public GameObject retryFree;
    public GameObject retryVideo;
    public GameObject noAdError;
    public Text countdownText;
    private float countdown;
    private bool videoShown;
    private bool retryErrorShown;

    void OnEnable () {
        SetRetryButton();

        // Reset countdown
        countdown = 5;
        videoShown = false;
        InvokeRepeating("ReduceCountdown", 1, 1);

        HideError();
    }

    void OnDisable () {
        CancelInvoke("ReduceCountdown");
    }

    void SetRetryButton () {
        // Retry is free when the score is below 1 or ads were removed; otherwise it needs a
        // rewarded video.
        if (GameController.GetInstance().GetScore() < 1 || ObscuredPrefs.GetBool("AdsRemoved")) {
            retryFree.SetActive(true);
            retryVideo.SetActive(false);
        }
        else {
            retryFree.SetActive(false);
            retryVideo.SetActive(true);
        }
    }

    void ReduceCountdown () {
        countdown--;
        // Starting from 5, the ticks show 4, 3, 2, 1, 0 and the sixth tick ends the game. While
        // the error is up or a video has been started, the count is held at 0 instead.
        if (countdown < 0 && !noAdError.activeSelf && !videoShown) {
            countdown = 0;
            GameController.GetInstance().GameOver();
            CancelInvoke("ReduceCountdown");
        }
        else if (countdown > 0) {
            // At 4 the argument is 2 - 1.0 = 1.0, rising by 0.25 per tick to 1.75 at 1.
            AudioManager.GetInstance().PlayCountdown(2f - 0.25f * countdown);
        }
        else if (countdown < 0) {
            countdown = 0;
        }
        countdownText.text = countdown.ToString();
    }

    // Buttons

    public void GiveUp () {
        GameController.GetInstance().GameOver();
    }

    public void RetryFree () {
        GameController.GetInstance().Retry();
    }

    public void Retry () {
		if (AdsController.GetInstance().IsRewardedVideoAvailable()) {
			AdsController.GetInstance().ShowRewardedVideoRetry();
            videoShown = true;
		}
		else {
			ShowError();
		}
    }

    // Video with Retry

    void ShowError () {
        retryErrorShown = true;
        noAdError.SetActive(true);
    }

    public void HideError () {
        noAdError.SetActive(false);
        // Return to the Main menu since the countdown has run out
        if (countdown <= 0) {
            GameController.GetInstance().GameOver();
            CancelInvoke("ReduceCountdown");
        }
    }
    
}
