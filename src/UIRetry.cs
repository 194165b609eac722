/*
 * Each time the retry panel is enabled, counts down from 3 with a sound per tick; at zero it plays
 * an airhorn, hides the panel and restarts the game. Buttons let the player give up or retry.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRetry : MonoBehaviour {

    public Text countdownText;
    private float countdown;

    void OnEnable () {
        // Reset countdown
        countdown = 3;
        countdownText.text = countdown.ToString();
        InvokeRepeating("ReduceCountdown", 1, 1);
        // At 3 the pitch argument is 1.75 - 0.75 = 1.0; the ticks at 2 and 1 give 1.25 and 1.5.
        AudioManager.GetInstance().PlayCountdown(1.75f - 0.25f * countdown);
    }

    void OnDisable () {
        CancelInvoke("ReduceCountdown");
    }

    void ReduceCountdown () {
        countdown--;
        if (countdown <= 0) {
            countdown = 0;
            AudioManager.GetInstance().PlayAirhorn();
            UIController.GetInstance().HideRetryUI();
            GameController.GetInstance().RetryStartGame();
            CancelInvoke("ReduceCountdown");
        }
        else {
            AudioManager.GetInstance().PlayCountdown(1.75f - 0.25f * countdown);
        }
        countdownText.text = countdown.ToString();
    }

    public void GiveUp () {
        GameController.GetInstance().GameOver();
    }

    public void Retry () {
        GameController.GetInstance().Retry();
    }

}
