/*
 * Main-menu buttons: two methods load scenes by build index 1 and 2, and four show or hide the
 * player-select and options panels. Awake publishes the component through a static reference.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour 
{
	private static UIMainMenu Instance;

	public GameObject playerSelectCanvas;
	public GameObject optionsCanvas;

	void Awake()
	{
		Instance = this;
	}

	public void PlayStandard()
	{
		Application.LoadLevel(1);
	}

	public void PlayChallange()
	{
		Application.LoadLevel(2);
	}

	public void ShowPlayerSelectionCanvas()
	{
		playerSelectCanvas.SetActive(true);
	}

	public void HidePlayerSelectionCanvas()
	{
		playerSelectCanvas.SetActive(false);
	}

	public void ShowOptionsCanvas()
	{
		optionsCanvas.SetActive(true);
	}

	public void HideOptionsCanvas()
	{
		optionsCanvas.SetActive(false);
	}
	
	/// <summary>
	/// Returns null until the component's Awake has run.
	/// </summary>
	public static UIMainMenu GetInstance()
	{
		return Instance;
	}
}
