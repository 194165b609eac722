/*
 * Drives the options screen. Awake reads each stored setting and sets icons, labels, slider and
 * buttons to match. Each button handler changes a setting through its manager or ObscuredPrefs,
 * then reruns the matching Check method so the screen follows the stored value. Audio flags live
 * in PlayerPrefs as the string "true"; hand side, finger distance, recording, face cam and ad
 * removal live in ObscuredPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;

public class UIOptions : MonoBehaviour 
{
	private static UIOptions instance;
	public Sprite buttonUp;
	public Sprite buttonDown;
	public Sprite buttonDisabled;
	public Sprite sfxOnSprite;
	public Sprite sfxOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite rightHandSprite;
	public Sprite leftHandSprite;
	public Sprite recordOn;
	public Sprite recordOff;
	public Image sfxIcon;
	public Image musicIcon;
	public Image handIcon;
	public Image recordIcon;
	public Button faceCamButton;
	public Text handSideText;
	public Slider fingerDistanceSlider;
	public Image autoRecImage;
	public Image faceCamImage;
	public GameObject removeAds;
	public GameObject onlyIOS;
	public GameObject onlyAndroid;

	void Awake()
	{
		instance = this;
		CheckAudioSettings();
		CheckHandSetting();
		CheckFingerDistanceSetting();
		CheckEveryplaySettings();
		CheckRemoveAds();
		SetPlatformSpecificButtons();
	}

	/// <summary>
	/// Hides the iOS-only group and shows the Android-only group with no runtime platform check.
	/// </summary>
	private void SetPlatformSpecificButtons()
	{
		onlyIOS.SetActive(false);
		onlyAndroid.SetActive(true);
	}

	/// <summary>
	/// Only the exact string "true" counts as on; any other stored value, or a missing key, shows
	/// the off sprite.
	/// </summary>
	private void CheckAudioSettings()
	{
		if (PlayerPrefs.GetString("sfx") == "true")
		{
			sfxIcon.sprite = sfxOnSprite;
		}
		else
		{
			sfxIcon.sprite = sfxOffSprite;
		}

		if (PlayerPrefs.GetString("music") == "true")
		{
			musicIcon.sprite = musicOnSprite;
		}
		else
		{
			musicIcon.sprite = musicOffSprite;
		}
	}

	/// <summary>
	/// Also rerun after a language change, because the label is a translated term and must be
	/// fetched again.
	/// </summary>
	private void CheckHandSetting()
	{
		if (ObscuredPrefs.GetBool("LeftHanded"))
		{
			handIcon.sprite = leftHandSprite;
			handSideText.text = LocalizationManager.GetTermTranslation("LEFT HANDED");
		}
		else
		{
			handIcon.sprite = rightHandSprite;
			handSideText.text = LocalizationManager.GetTermTranslation("RIGHT HANDED");
		}
	}

	private void CheckFingerDistanceSetting()
	{
		fingerDistanceSlider.value = ObscuredPrefs.GetFloat("FingerDistance");
	}

	/// <summary>
	/// The first block sets auto-record and face cam from DisableRecording. The second block
	/// changes the face cam sprite only while its button is interactable, so the disabled sprite
	/// from above stays. Example: DisableRecording false and UseFaceCam true give auto-record down
	/// and face cam down.
	/// </summary>
	private void CheckEveryplaySettings()
	{
		if (ObscuredPrefs.GetBool("DisableRecording"))
		{
			autoRecImage.sprite = buttonUp;
			faceCamButton.interactable = false;
			faceCamImage.sprite = buttonDisabled;

			recordIcon.sprite = recordOff;
		}
		else
		{
			autoRecImage.sprite = buttonDown;
			faceCamButton.interactable = true;
			faceCamImage.sprite = buttonUp;

			recordIcon.sprite = recordOn;
		}

		if (!ObscuredPrefs.GetBool("UseFaceCam"))
		{
			if (faceCamButton.interactable)
			{
				faceCamImage.sprite = buttonUp;
			}
		}
		else
		{
			if (faceCamButton.interactable)
			{
				faceCamImage.sprite = buttonDown;
			}
		}
	}

	/// <summary>
	/// Only hides the remove-ads object and never shows it again; it is public so it can be rerun
	/// after a purchase or restore.
	/// </summary>
	public void CheckRemoveAds()
	{
		if (ObscuredPrefs.GetBool("AdsRemoved"))
		{
			removeAds.SetActive(false);
		}
	}

	public void SetDefaultFingerDistance()
	{
		ObscuredPrefs.SetFloat("FingerDistance", 1.5f);
		fingerDistanceSlider.value = 1.5f;
	}

	public void ButtonClose()
	{
		UIController.GetInstance().HideOptions();
	}

	public void ButtonRemoveAds()
	{
		UnibillIntegration.GetInstance().PurchaseItem("com.ixbedor.touchdownhero2.removeads");
	}

	public void ButtonRestore()
	{
		UnibillIntegration.GetInstance().RestoreTransactions();
	}

	public void ButtonOtherGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void ButtonLike()
	{
		Application.OpenURL("https://m.facebook.com/ixbedor");
	}

	public void ButtonSFX()
	{
		Debug.Log("Button sfx clicked!");

		// Branches on the value before the toggle, then rereads the key, so the icon shows
		// whatever AudioManager leaves stored.
		if (PlayerPrefs.GetString("sfx") == "true")
		{
			AudioManager.GetInstance().MuteSound();
			Debug.Log("Muting Sound");
		}
		else
		{
			AudioManager.GetInstance().UnmuteSound();
		}

		CheckAudioSettings();
	}

	public void ButtonMusic()
	{
		Debug.Log("Button music clicked!");

		if (PlayerPrefs.GetString("music") == "true")
		{
			AudioManager.GetInstance().MuteMusic();
		}
		else
		{
			AudioManager.GetInstance().UnmuteMusic();
		}

		CheckAudioSettings();
	}

	public void ButtonFaceCam()
	{
		// The controller call comes first and the flag is written after it; the screen is then
		// redrawn from the new flag.
		if (ObscuredPrefs.GetBool("UseFaceCam"))
		{
			EveryplayController.GetInstance().DisableFaceCam();
			ObscuredPrefs.SetBool("UseFaceCam", false);
		}
		else
		{
			EveryplayController.GetInstance().EnableFaceCam();
			ObscuredPrefs.SetBool("UseFaceCam", true);
		}

		CheckEveryplaySettings();
	}

	public void ButtonAutoRecord()
	{
		// Recording is stored inverted: a true DisableRecording means recording is off, so this
		// branch turns recording on and clears the flag.
		if (ObscuredPrefs.GetBool("DisableRecording"))
		{
			EveryplayController.GetInstance().EnableAutoRecording();
			ObscuredPrefs.SetBool("DisableRecording", false);
		}
		else
		{
			EveryplayController.GetInstance().DisableAutoRecording();
			ObscuredPrefs.SetBool("DisableRecording", true);
		}

		CheckEveryplaySettings();
	}

	public void ButtonVisitEveryplay()
	{
		EveryplayController.GetInstance().OpenEveryplay();
	}

	public void ButtonHandSwitch()
	{
		if (ObscuredPrefs.GetBool("LeftHanded"))
		{
			ObscuredPrefs.SetBool("LeftHanded", false);
		}
		else
		{
			ObscuredPrefs.SetBool("LeftHanded", true);
		}

		CheckHandSetting();
		// The skill UI reads the same LeftHanded flag, so it is told to reread it after the flip.
		UISlowMoSkills.GetInstance().CheckSideSetting();
	}

	/// <summary>
	/// Applies the value to the live player and stores it, so the next Awake restores it into the
	/// slider.
	/// </summary>
	public void SliderFingerDistance(float value)
	{
		PlayerController.GetInstance().touchDistance = value;
		ObscuredPrefs.SetFloat("FingerDistance", value);
	}

	public void ToggleLanguages()
	{
		string currLang = LocalizationManager.CurrentLanguage;
		Debug.Log("Curreclt lang = " + currLang);

		// Cycles English, Spanish, Portuguese (Brazil), French, then back to English. If the
		// current name matches no case, the language stays unchanged.
		switch(currLang)
		{
		case "English (United States)":
			Debug.Log("Changing to: Spanish");
			LocalizationManager.CurrentLanguage = "Spanish";
			break;

		case "Spanish (Spain)":
			Debug.Log("Changing to: Portuguese (Brazil)");
			LocalizationManager.CurrentLanguage = "Portuguese (Brazil)";
			break;

		case "Portuguese (Brazil)":
			Debug.Log("Changing to: French (France)");
			LocalizationManager.CurrentLanguage = "French";
			break;

		case "French (France)":
			Debug.Log("Changing to: English (United States)");
			LocalizationManager.CurrentLanguage = "English";
			break;
		}

		// Fetches the hand label again in the new language.
		CheckHandSetting();
	}

	public void Leadeboards()
	{
		SocialController.GetInstance().ShowLeaderboard();
	}

	public void Achievements()
	{
		SocialController.GetInstance().ShowAchievements();
	}

	public void Tutorial()
	{
		UIController.GetInstance().ShowSkillTutorial();
	}

	public void LogInLogOut()
	{
		if (Social.localUser.authenticated)
		{
			SocialController.GetInstance().LogOut();
		}
		else
		{
			SocialController.GetInstance().LogIn();
		}
	}

	public static UIOptions GetInstance()
	{
		return instance;
	}
}
