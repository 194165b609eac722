/*
 * Handles quit-menu buttons: resume hides the quit UI, and quit exits the application after a
 * 0.2-second delay.
 */
using UnityEngine;

public class UIQuit : MonoBehaviour {

    public void Resume () {
        UIController.GetInstance().HideQuit();
    }

    public void Quit () {
        Invoke("DelayedQuit", 0.2f);
    }

    void DelayedQuit () {
        Application.Quit();
    }

}
