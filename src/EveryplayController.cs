/*
 * Wraps the Everyplay SDK as a single object that lives across scenes: one for opening the feed,
 * recording replays with an optional face cam, and sharing them. Start and stop requests are run
 * after a delay through Invoke. The face cam setting is kept in ObscuredPrefs and read when
 * recording starts and stops. Before the sharing dialog opens, the current score and a readable
 * team name are attached as metadata. The team name comes from a lookup table built in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Controller class for working with everyplay sdk
/// </summary>
public class EveryplayController : MonoBehaviour {

    /// <summary>
    /// Stays null until the first Awake runs, so GetInstance returns null before that.
    /// </summary>
    public static EveryplayController instance;

    private const float STOP_DELAY = 1.5f;

    /// <summary>
    /// Must line up index by index with teamNames. CreateNamesDict pairs entry i of each array, so
    /// for example "newyork1" maps to "New York".
    /// </summary>
    static string[] teamIDs = new string[]{"random", "default", "buffalo", "miami", "newengland", "newyork1", "newyork2", "baltimore",
                                            "cincinnati",  "cleveland", "pittsburgh", "huston", "indianapolis", "jacksonville", "tennessee", "denver",
                                                "kansas", "oakland", "sandiego", "dallas", "philadelphia", "washington", "chicago", "detroit", "greenbay",
                                                    "minnesota", "atlanta", "carolina", "neworlean", "tampabay", "arizona", "stlouis", "sanfrancisco", "seattle",
                                                        "tdhero"};

    static string[] teamNames = new string[]   {"Random", "Team Blue", "Buffalo", "Miami", "New England", "New York", "NewYork", "Baltimore",
                                            "Cincinnati", "Cleveland", "Pittsburgh", "Houston", "Indianapolis", "Jacksonville", "Tennessee", "Denver",
                                                "Kansas", "Oakland", "San Diego", "Dallas", "Philly", "Washington", "Chicago", "Detroit", "Green Bay",
                                                    "Minnesota", "Atlanta", "Carolina", "New Orlean", "Tampa Bay", "Arizona", "St Louis", "San Francisco", "Seattle",
                                                        "Touchdown Hero"};

    private Dictionary<string, string> names;

    public static EveryplayController GetInstance() {
        return instance;
    }

    void Awake () {
        // The first instance survives scene loads. Any later copy, such as one from reloading the
        // scene that holds it, destroys its own GameObject.
        if (instance != null) {
            Destroy(gameObject);
        } else {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }
    
	// Use this for initialization
	void Start () {
        Everyplay.ReadyForRecording += OnReadyForRecording;
        Everyplay.FaceCamRecordingPermission += CheckForRecordingPermission;

        CreateNamesDict();
	}

    private void CreateNamesDict() {
        names = new Dictionary<string,string>();

        // The loop is bounded by teamIDs, so teamNames must be at least as long. Dictionary.Add
        // throws if an ID appears twice.
        for (int i = 0; i < teamIDs.Length; i++) {
            names.Add(teamIDs[i], teamNames[i]);
        }
    }

    public void OpenEveryplay() {
        Everyplay.ShowWithPath("/feed/game");
    }

    public void StartRecording(float delay) {
        // Invoke finds the method by its string name, so renaming DelayedStartRecording silently
        // stops recording from starting.
        Invoke("DelayedStartRecording", delay);
    }

    void DelayedStartRecording() {
        
        // The face cam session starts only when the user has turned it on and the device supports
        // it. Its preview is hidden so it does not cover the game.
        if (ObscuredPrefs.GetBool("UseFaceCam") && Everyplay.FaceCamIsVideoRecordingSupported()) {
            Everyplay.FaceCamSetPreviewVisible(false);
            Everyplay.FaceCamStartSession();
        }

        Everyplay.StartRecording();

    }

    public void StopRecording(float delay) {
        Invoke("DelayedStopRecording", delay);
    }

    void DelayedStopRecording() {
        if (Everyplay.IsRecording()) {
            Everyplay.StopRecording();
        }

        // The face cam session is stopped whenever the setting is on, whether or not a recording
        // was running.
        if (ObscuredPrefs.GetBool("UseFaceCam")) {
            Everyplay.FaceCamStopSession();
        }
    }

    public void ShareReplay() {
        // Metadata must be set before the modal opens so that it goes with the shared replay.
        SetMetadata();

        Everyplay.ShowSharingModal();
    }

    void SetMetadata() {
        int score = GameController.GetInstance().GetScore();

        Everyplay.SetMetadata("Score", score);
        // If the stored CurrentPlayer ID is not in the table, the Team value stays a single space.
        string teamName = " ";

        if (names.ContainsKey(ObscuredPrefs.GetString("CurrentPlayer"))) {
            teamName = names[ObscuredPrefs.GetString("CurrentPlayer")];
        }

        Everyplay.SetMetadata("Team", teamName);
    }

    public void EnableAutoRecording() {
        // Only writes the flag; nothing in this class reads DisableRecording.
        ObscuredPrefs.SetBool("DisableRecording", false);
    }

    public void DisableAutoRecording() {
        ObscuredPrefs.SetBool("DisableRecording", true);
    }

    public void EnableFaceCam() {
        // When permission is missing, this only asks for it and leaves UseFaceCam unchanged. The
        // permission callback below only logs, so the setting turns on only when this method is
        // called again after permission has been granted.
        if (Everyplay.FaceCamIsRecordingPermissionGranted()) {
            ObscuredPrefs.SetBool("UseFaceCam", true);
        } else {
            Everyplay.FaceCamRequestRecordingPermission();
        }
    }

    public void DisableFaceCam() {
        ObscuredPrefs.SetBool("UseFaceCam", false);
    }

    void CheckForRecordingPermission(bool granted) {
        if (granted) {
            Debug.Log("Microphone access was granted");
        } else {
            Debug.Log("Microphone access was DENIED");
        }
    }

    public void OnReadyForRecording(bool enabled) {
        if (enabled) {

        }
    }

}
