/*
 * Waits one second after Start, then starts loading the 01_StandardGame scene asynchronously and
 * copies the load progress into progressBar's fill amount each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingGame : MonoBehaviour
{
    public Image progressBar;

    AsyncOperation async;
    private void Start()
    {
        Invoke("LoadNextLevel", 1f);
    }

    void LoadNextLevel()
    {
        async = Application.LoadLevelAsync("01_StandardGame");
    }

    void Update()
    {
        if (async != null)
        {
            UpdateProgressBar();
        }
    }

    void UpdateProgressBar()
    {
        progressBar.fillAmount = async.progress;
    }
}
