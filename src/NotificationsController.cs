/*
 * Schedules local notifications through ELANNotification. Awake publishes the instance. Start
 * first fills notificationTexts from localization terms, then cancels anything pending, then
 * schedules three one-off notifications and one repeating one. Each notification gets a message
 * picked at random from the localized texts. LocalizeNotifications must run before any Send
 * method, because GetRandomNotificationText indexes notificationTexts and fails while it is null.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.SocialPlatforms;

public class NotificationsController : MonoBehaviour
{

    /// <summary>
    /// Each Awake overwrites this, so the most recently awakened controller is the one GetInstance
    /// returns.
    /// </summary>
    public static NotificationsController instance;

    /// <summary>
    /// Holds seven entries once LocalizeNotifications has run, in term order NOTIFICATION1 to
    /// NOTIFICATION7.
    /// </summary>
    string[] notificationTexts;

    string text1;
    string text2;
    string text3;
    string text4;
    string text5;
    string text6;
    string text7;

    ELANNotification testNotification;
    ELANNotification notification1h;
    ELANNotification notification6h;
    ELANNotification notification12h;
    ELANNotification notification24h;

    string testNotificationText = "this is TDH NS test notification";
    
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        LocalizeNotifications();

        // Cancelling first means each launch reschedules the set counted from now, instead of
        // adding to what an earlier launch queued.
        RemoveNotifications();

        SendAllNotifications();
    }

    /// <summary>
    /// Cancels nothing itself. Start calls RemoveNotifications right before it.
    /// </summary>
    public void SendAllNotifications()
    {
        Send1hNotification();
        Send6hNotification();
        Send12hNotification();

        Send24hReapeatingNotification();
    }    

    /// <summary>
    /// ID 923 is the same ID RemoveNotifications cancels directly through ELANManager.
    /// </summary>
    void SendTestNotification()
    {
        string text = GetRandomNotificationText();
        string bigText = testNotificationText;
        int dly = 60;

        testNotification = new ELANNotification();
        // Builds Unity's default Android player activity name,
        // com.unity3d.player.UnityPlayerActivity.
        testNotification.fullClassName = "com.unity3d.player" + ".UnityPlayerActivity";
        testNotification.message = text;
        testNotification.title = "New Season!";
        testNotification.delay = dly;
        testNotification.useSound = true;
        testNotification.soundName = "bing";
        testNotification.useVibration = false;
        testNotification.ID = 923;

        testNotification.send();
    }

    /// <summary>
    /// Every Send method builds a fresh notification with the same activity, title, sound and no
    /// vibration. They differ only in delay, repetition and ID (1, 6, 12 and 0). The delays 3600,
    /// 21600, 43200 and 86400 are in the ratio 1:6:12:24, which matches the method names.
    /// </summary>
    void Send1hNotification()
    {
        string text = GetRandomNotificationText();
        string bigText = string.Empty;
        int dly = 3600;

        notification1h = new ELANNotification();
        notification1h.fullClassName = "com.unity3d.player" + ".UnityPlayerActivity";
        notification1h.message = text;
        notification1h.title = "New Season!";
        // A repetition of 0 marks a one-off notification. Only the 24h method sets a nonzero
        // value.
        notification1h.repetition = 0;
        notification1h.delay = dly;
        notification1h.useSound = true;
        notification1h.soundName = "bing";
        notification1h.useVibration = false;
        notification1h.ID = 1;

        notification1h.send();
    }

    void Send6hNotification()
    {
        string text = GetRandomNotificationText();
        string bigText = string.Empty;
        int dly = 21600;

        notification1h = new ELANNotification();
        notification1h.fullClassName = "com.unity3d.player" + ".UnityPlayerActivity";
        notification1h.message = text;
        notification1h.title = "New Season!";
        notification1h.repetition = 0;
        notification1h.delay = dly;
        notification1h.useSound = true;
        notification1h.soundName = "bing";
        notification1h.useVibration = false;
        notification1h.ID = 6;

        notification1h.send();
    }

    void Send12hNotification()
    {
        string text = GetRandomNotificationText();
        string bigText = string.Empty;
        int dly = 43200;

        notification1h = new ELANNotification();
        notification1h.fullClassName = "com.unity3d.player" + ".UnityPlayerActivity";
        notification1h.message = text;
        notification1h.title = "New Season!";
        notification1h.repetition = 0;
        notification1h.delay = dly;
        notification1h.useSound = true;
        notification1h.soundName = "bing";
        notification1h.useVibration = false;
        notification1h.ID = 12;

        notification1h.send();
    }

    void Send24hReapeatingNotification()
    {
        string text = GetRandomNotificationText();
        string bigText = string.Empty;
        // The repeat interval equals the first delay, so every firing after the first is the same
        // interval apart.
        int rep = 86400;
        int dly = 86400;

        notification1h = new ELANNotification();
        notification1h.fullClassName = "com.unity3d.player" + ".UnityPlayerActivity";
        notification1h.message = text;
        notification1h.title = "New Season!";
        notification1h.repetition = rep;
        notification1h.delay = dly;
        notification1h.useSound = true;
        notification1h.soundName = "bing";
        notification1h.useVibration = false;
        notification1h.ID = 0;

        notification1h.send();
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so with seven texts the index is 0 to
    /// 6. An empty array would give index 0 and throw IndexOutOfRangeException.
    /// </summary>
    public string GetRandomNotificationText()
    {
        int pickRandomIndex = Random.Range(0, notificationTexts.Length);

        return notificationTexts[pickRandomIndex];
    }

    /// <summary>
    /// Cancels ID 923 by number first, so a test notification from an earlier session is cleared
    /// even when testNotification is null in this one. Then it cancels the tracked objects and
    /// finally everything the manager holds.
    /// </summary>
    public void RemoveNotifications()
    {
        ELANManager.CancelLocalNotification(923);

        if(testNotification != null)
        {
            testNotification.cancel();
        }
        if(notification1h != null)
        {
            notification1h.cancel();
        }
        if(notification6h != null)
        {
            notification6h.cancel();
        }
        if(notification12h != null)
        {
            notification12h.cancel();
        }
        if(notification24h != null)
        {
            notification24h.cancel();
        }

        ELANManager.CancelAllNotifications();
        ELANManager.CancelRepeatingNotification();
    }

    void LocalizeNotifications()
    {
        text1 = LocalizationManager.GetTermTranslation("NOTIFICATION1");
        text2 = LocalizationManager.GetTermTranslation("NOTIFICATION2");
        text3 = LocalizationManager.GetTermTranslation("NOTIFICATION3");
        text4 = LocalizationManager.GetTermTranslation("NOTIFICATION4");
        text5 = LocalizationManager.GetTermTranslation("NOTIFICATION5");
        text6 = LocalizationManager.GetTermTranslation("NOTIFICATION6");
        text7 = LocalizationManager.GetTermTranslation("NOTIFICATION7");

        // Collected into an array so GetRandomNotificationText can pick by index.
        notificationTexts = new string[] {text1, text2, text3, text4, text5, text6, text7};
    }

    public static NotificationsController GetInstance()
    {
        return instance;
    }

}
