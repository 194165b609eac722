/*
 * Turns this object's Image on or off as a badge from stored flags: with isOptions set it shows
 * until TutorialSeen is true, otherwise it shows only while NewUnlock is true.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UINewBadge : MonoBehaviour 
{
	public bool isOptions;

	/// <summary>
	/// Refreshes on each activation; UpdateBadgeVisibility is public so other code can refresh a
	/// badge that is already visible.
	/// </summary>
	void OnEnable()
	{
		UpdateBadgeVisibility();
	}

	public void UpdateBadgeVisibility()
	{
		if (isOptions)
		{
			if (ObscuredPrefs.GetBool("TutorialSeen"))
			{
				GetComponent<Image>().enabled = false;
			}
			else
			{
				GetComponent<Image>().enabled = true;
			}
		}
		else
		{
			if (ObscuredPrefs.GetBool("NewUnlock"))
			{
				GetComponent<Image>().enabled = true;
			}
			else
			{
				GetComponent<Image>().enabled = false;
			}
		}
	}
}
