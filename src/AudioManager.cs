/*
 * Persistent audio hub. The first instance survives scene loads and is reached through
 * GetInstance, and any later copy destroys itself. Saved sfx and music choices drive exposed mixer
 * volumes, switching between 0 dB and -100 dB. The pause pair changes only the mixer, so the saved
 * choice is kept through a pause. The Play methods start assigned sources, some with random
 * variation.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{

    /// <summary>
    /// Static, so code in every scene shares one reference; it stays null until the first Awake
    /// runs.
    /// </summary>
    static AudioManager Instance;

    public AudioMixer audioMixer;

	//MUSIC
	public AudioSource music;


	// VOICES

	public AudioSource crowd;
	public AudioSource crowdCheer;

	// SFX
	public AudioSource gameOver;
	public AudioSource touchdown;
	public AudioSource wooBooDoo;
	public AudioSource collision1;
	public AudioSource collision2;
	public AudioSource collisionSkill;
	public AudioSource countdown;
	public AudioSource airhorn;
	public AudioSource whistle;
	public AudioSource skillUsed;

    public AudioSource buttonClick;
    public AudioSource shopSwipe;

    public AudioSource photo1;
    public AudioSource photo2;
    public AudioSource photo3;

    void Awake()		// Singleton pattern 
	{
		if (Instance != null && Instance != this) 
		{
			Destroy (gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad (gameObject);


			// Held at zero until EnableAudio, so nothing is heard before the saved mute settings
			// reach the mixer.
			AudioListener.volume = 0;
		}

	}

	void Start()
	{
		CheckAudioSettings ();



	}

	void CheckAudioSettings()
	{
		// GetInt returns 0 for a missing key, so only a first run writes the defaults; any nonzero
		// marker keeps this branch from running again.
		if(PlayerPrefs.GetInt("AudioSetUp") == 0)
		{
			PlayerPrefs.SetString ("sfx", "true");
			PlayerPrefs.SetString ("music", "true");
			PlayerPrefs.SetInt ("AudioSetUp", 999);
		}

		if (PlayerPrefs.GetString ("sfx") == "true") {
			UnmuteSound ();
		} else {
			MuteSound ();
		}

		if (PlayerPrefs.GetString ("music") == "true") {
			UnmuteMusic ();
		} else {
			MuteMusic ();
		}
			
		// Restores full listener volume after 0.25 s, ending the silence set in Awake.
		Invoke ("EnableAudio", 0.25f);
	}

	void EnableAudio()
	{
		AudioListener.volume = 1;
	}

	public void UnmuteSound()
	{
		audioMixer.SetFloat ("SfxVolume", 0);
		PlayerPrefs.SetString ("sfx", "true");
	}

	public void MuteSound()
	{
		audioMixer.SetFloat ("SfxVolume", -100);
		PlayerPrefs.SetString ("sfx", "false");
	}

	public void UnmuteMusic()
	{
		audioMixer.SetFloat ("MusicVolume", 0);
		PlayerPrefs.SetString ("music", "true");
	}

	public void MuteMusic()
	{
		audioMixer.SetFloat ("MusicVolume", -100);
		PlayerPrefs.SetString ("music", "false");
	}

	/// <summary>
	/// Silences only the channels the player has enabled and leaves PlayerPrefs untouched, so
	/// PauseUnmute restores exactly those channels.
	/// </summary>
	public void PauseMute()
	{
		if (PlayerPrefs.GetString ("sfx") == "true") {
			audioMixer.SetFloat ("SfxVolume", -100);
		}

		if (PlayerPrefs.GetString ("music") == "true") {
			audioMixer.SetFloat ("MusicVolume", -100);
		}
	}

	public void PauseUnmute()
	{
		if (PlayerPrefs.GetString ("sfx") == "true") {
			audioMixer.SetFloat ("SfxVolume", 0);
		}

		if (PlayerPrefs.GetString ("music") == "true") {
			audioMixer.SetFloat ("MusicVolume", 0);
		}
	}

	public void PlaySkillUsed()
	{
		skillUsed.Play ();
	}

	public void PlayCrowd()
	{
		crowd.Play ();
	}

	public void PlayCrowdCheer()
	{
		crowdCheer.loop = false;		// SO THAT IT DOESN'T KEEP LOOPING FROM PRE RECORD CROWD PHASES
		crowdCheer.Play ();
	}

	public void StopCrowd()
	{
		crowd.Stop ();
	}

	public void PlayGameOver()
	{
		gameOver.Play ();
	}

	public void PlayTouchdown()
	{
		touchdown.Play ();
	}

	public void PlayWooBooDoo()
	{
		wooBooDoo.Play ();
	}

	public void PlayCollision()
	{
		// Integer Range excludes the upper bound, so sample is 0 or 1 and each clip plays about
		// half the time; pitch varies by up to 10 percent either way.
		int sample = Random.Range (0, 2);
		float pitch = Random.Range (0.9f, 1.1f);

		if (sample == 0) {
			collision1.pitch = pitch;
			collision1.Play ();
		} else {
			collision2.pitch = pitch;
			collision2.Play ();
		}
	}

	public void PlayCollisionSkill()
	{
		float pitch = Random.Range (0.9f, 1.1f);

		collisionSkill.pitch = pitch;
		collisionSkill.Play ();
	}

	public void PlayAirhorn()
	{
		airhorn.Play ();
	}

	public void PlayWhistle()
	{
		whistle.Play ();
	}

    public void PlayPhoto()
    {
        float rnd = Random.Range(0f, 1f);
        
        // Splits 0..1 into roughly even thirds: rnd 0.8 plays photo1, 0.5 plays photo2, 0.2 plays
        // photo3.
        if(rnd > 0.67f)
        {
            photo1.Play();
        }
        else if(rnd > 0.33f)
        {
            photo2.Play();
        }
        else
        {
            photo3.Play();
        }
    }

    public void PlayButtonClick()
    {
        buttonClick.Play();
    }

    public void PlayShopSwipe()
    {
        shopSwipe.Play();
    }

    public void TurnUpMusic()
    {
        music.volume = 1;
    }

    public void TurnDownMusic()
    {
        // Halves on each call, so two calls take the volume from 1 to 0.25; TurnUpMusic sets it
        // back to full.
        music.volume *= 0.5f;
    }

    public void StopMusic()
    {
        music.Stop();
    }

	public void PlayCountdown(float pitch)
	{

		countdown.pitch = pitch;
		countdown.Play ();	
	}

	public void CancelAllEffects()
	{

		// RESET ALL EFFECTS ADDED BY THE POWER UP
		audioMixer.SetFloat("SlowMoPitch", 1);
		// 22000 Hz sits above the audible range, so the lowpass stops cutting anything audible.
		audioMixer.SetFloat("SlowMoLowpass", 22000);

	}

    public static AudioManager GetInstance()
    {
        return Instance; 
    }
}
