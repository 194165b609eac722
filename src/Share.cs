/*
 * Shares the current score together with a screenshot. ShareScore builds localized text from the
 * score, then a coroutine waits for the end of the frame, captures the screen as a PNG and writes
 * it under persistentDataPath with a timestamped name. Outside the editor, it passes the file and
 * text to a share chooser through an Android send intent. An analytics share event follows each
 * capture.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class Share : MonoBehaviour
{
    public static Share instance;

    private GameController gameController;

    private int score;
    private string textForSharing = string.Empty;
    private string subjectTitle = "New Season!";

    private byte[] imgBytes;

    private uint imgLength;

    string destination;

    void Awake()
    {
        instance = this;
        gameController = FindObjectOfType<GameController>();
    }

    void Start()
    {
    }

    public void ShareScore()
    {
        score = gameController.GetScore();
        // The SHARE TEXT translation is used as a composite format string, so a {0} placeholder in
        // it receives the score.
        textForSharing = string.Format(I2.Loc.LocalizationManager.GetTermTranslation("SHARE TEXT", false), score);
        StartCoroutine(takeScreenshot());
    }

    IEnumerator takeScreenshot()
    {
        // Reading pixels has to wait until rendering for the frame has finished, or the capture
        // may not hold the completed frame.
        yield return new WaitForEndOfFrame();

        var screenshot = new Texture2D(Screen.width, Screen.height);
        screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenshot.Apply();

        imgBytes = screenshot.EncodeToPNG();
        // The texture is destroyed once it is encoded, since only the PNG bytes are kept.
        Destroy(screenshot);
        imgLength = (uint)imgBytes.Length;

        // The name has one-second resolution, so two shares within the same second write to the
        // same path and the second overwrites the first.
        destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

        File.WriteAllBytes(destination, imgBytes);
        Debug.Log("Saved screenshot");
        print(destination);

        ShareScreenshot();

		UnityAnalyticsEvents.GetInstance().SendShareEvent();
    }

    void ShareScreenshot()
    {
        // The intent is built only outside the editor, and it calls Android Java classes directly.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // The image is attached as a file URI built from the saved path, alongside the text
            // and subject extras.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), textForSharing);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subjectTitle);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            var chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "HUT HUT HUT!");
            currentActivity.Call("startActivity", chooser);
        }
    }

    public static Share GetInstance()
    {
        return instance;
    }
}
