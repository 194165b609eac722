/*
 * Sends custom Unity Analytics events describing a finished game or a share. Both public senders
 * build the same seven-field dictionary from GameController and saved preferences, and send it
 * under a different event name. Awake stores the instance, and GetInstance returns it.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


public class UnityAnalyticsEvents : MonoBehaviour 
{
    /// <summary>
    /// Each Awake overwrites this, so the last awakened component is the one returned.
    /// </summary>
    static UnityAnalyticsEvents instance;

	// Use this for initialization
	void Awake () 
	{
        instance = this;
	}

	// Use this for initialization
	void Start () 
	{
	}

    /// <summary>
    /// Sends the game over event.
    /// Event data specificaion:
    /// ("Score", player's score)
    /// ("Retry Used", used a continue in this game)
    /// ("Games Played", number of games played so far from the player)
    /// ("Selected Player", selected player when started the game)
    /// ("Is Logged In", is user logged in to google services or not)
    /// </summary>
    public void SendGameOverEvent()
    {
        string eventName = "Game Over";

        // Dictionary.Add throws on a repeated key, so each field name may appear only once.
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("Score", GameController.GetInstance().GetScore());
        dict.Add("High Score", ObscuredPrefs.GetInt("HighScore"));
        dict.Add("Games Played", ObscuredPrefs.GetInt("GamesPlayed"));
        dict.Add("Retry Used", GameController.GetInstance().GetDidRetry());
        // True only when the local user is signed in to the active social platform.
        dict.Add("Is Logged In", Social.localUser.authenticated);
        dict.Add("Selected Player", ObscuredPrefs.GetString("CurrentPlayer"));
        // The key is "SkinColor" plus the current player ID, read from plain PlayerPrefs, while
        // the player ID comes from ObscuredPrefs. For example, player "buffalo" gives key
        // "SkinColorbuffalo".
        dict.Add("Skin Color", PlayerPrefs.GetString("SkinColor" + ObscuredPrefs.GetString("CurrentPlayer")));

        Analytics.CustomEvent(eventName, dict);
    }


    public void SendShareEvent()
    {
        // Sends the same fields as the game-over event, so both events can be compared field by
        // field.
        string eventName = "Shared";

        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("Score", GameController.GetInstance().GetScore());
        dict.Add("High Score", ObscuredPrefs.GetInt("HighScore"));
        dict.Add("Games Played", ObscuredPrefs.GetInt("GamesPlayed"));
        dict.Add("Retry Used", GameController.GetInstance().GetDidRetry());
        dict.Add("Is Logged In", Social.localUser.authenticated);
        dict.Add("Selected Player", ObscuredPrefs.GetString("CurrentPlayer"));
        dict.Add("Skin Color", PlayerPrefs.GetString("SkinColor" + ObscuredPrefs.GetString("CurrentPlayer")));

        Analytics.CustomEvent(eventName, dict);

    }


    /// <summary>
    /// Sends fixed sample values under "test event", independent of game state.
    /// </summary>
    void TestEvent()
    {
        int potions = 5;
        int coins = 123;
        string activeWeapon = "testwep";
        string eventName = "test event";

        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("potions", potions);
        dict.Add("coins", coins);
        dict.Add("activeWeapon", activeWeapon);

        Analytics.CustomEvent(eventName, dict);

    }


    public static UnityAnalyticsEvents GetInstance()
    {
        return instance;
    }


}
