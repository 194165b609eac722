/*
 * Shows uniform unlock progress for the player chosen in UIPlayerSelect. Every key is built from
 * that player ID, so the ID must be set before this panel is enabled. On the first activation,
 * OnEnable and then Start both run the unlock check.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;

public class UIPlayerCustomize : MonoBehaviour 
{
	public Button homeAwayLeft;
	public Button homeAwayRight;
	public Text lockedText;
	public Text unlockedText;

	void Start()
	{
		CheckUnlockStatus();
	}

	void OnEnable()
	{
		CheckUnlockStatus();
		UpdateHomeAwayText();
	}

	private void CheckUnlockStatus()
	{
		string current = UIPlayerSelect.GetInstance().GetCustomizedPlayerID();

		if (ObscuredPrefs.GetBool(current + "_away_unlocked"))
		{
			homeAwayLeft.interactable = true;
			homeAwayRight.interactable = true;

			// When unlocked, the home/away arrows work and lockedText is replaced by the touchdown
			// count, drawn larger through a rich-text size tag.
			string unlockedString = LocalizationManager.GetTermTranslation("TOUCHDOWNS:") + "    <size=64>" + ObscuredPrefs.GetInt("Touchdowns" + current).ToString() + "</size>";
			lockedText.text = unlockedString;
		}
		else
		{
			homeAwayLeft.interactable = false;
			homeAwayRight.interactable = false;

			// When locked, the "default" player needs 15 touchdowns and any other player needs
			// 100; the stored count and the target are passed as format arguments.
			if (current == "default")
			{
				lockedText.text = string.Format(LocalizationManager.GetTermTranslation("TDS TO UNLOCK UNIFORM"), ObscuredPrefs.GetInt("Touchdowns" + current), 15);
			}
			else
			{
				lockedText.text = string.Format(LocalizationManager.GetTermTranslation("TDS TO UNLOCK UNIFORM"), ObscuredPrefs.GetInt("Touchdowns" + current), 100);
			}
		}
	}

	public void UpdateHomeAwayText()
	{
		if (ObscuredPrefs.GetBool(UIPlayerSelect.GetInstance().GetCustomizedPlayerID() + "_away"))
		{
			unlockedText.text = LocalizationManager.GetTermTranslation("AWAY");
		}
		else
		{
			unlockedText.text = LocalizationManager.GetTermTranslation("HOME");
		}
	}
}
