/*
 * Pause-screen copy of the options audio and hand-side controls. Each enable redraws the icons and
 * label from the stored flags, so changes made elsewhere appear when the panel reopens. Handlers
 * toggle through AudioManager or ObscuredPrefs and then redraw; Unpause hands control back to
 * GameController.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;

public class UIPause : MonoBehaviour 
{
	public Sprite sfxOnSprite;
	public Sprite sfxOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite rightHandSprite;
	public Sprite leftHandSprite;
	public Image sfxIcon;
	public Image musicIcon;
	public Image handIcon;
	public Text handSideText;

	void OnEnable()
	{
		CheckAudioSettings();
		CheckHandSetting();
	}

	/// <summary>
	/// Same rule as the options screen: only the string "true" counts as on.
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

	public void ButtonSFX()
	{
		Debug.Log("Button sfx clicked!");
		
		// Reads the flag before the toggle and redraws afterwards, so the icon follows what
		// AudioManager stores.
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
		// Keeps the on-screen skill controls on the same side as the new setting.
		UISlowMoSkills.GetInstance().CheckSideSetting();
	}

	public void Unpause()
	{
		GameController.GetInstance().UnpauseGame();
	}
}
