/*
 * Shows a decorative player on the main menu with a team and skin picked at random on each Start,
 * reading no saved preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFrontPlayerMainMenu : MonoBehaviour {
	public Image body;
	public Image head;		
	public Image arml;
	public Image armr;
	public Image legs;
	public string ID;
    UIPlayerSpritesData uiPlayerSpritesData;

	Animator anim;
	/// <summary>
	/// Each entry must be a sprite key known to UIPlayerSpritesData; it is used alone for body and
	/// legs and joined with a skin name for heads.
	/// </summary>
	string[] randomIDs = { 
		"buffalo", "miami", "newengland", "newyork1", "newyork2", 
		"baltimore", "cincinnati", "cleveland", "pittsburgh", 
		"huston", "indianapolis", "jacksonville", "tennessee", 
		"denver", "kansas", "oakland", "sandiego",
		"dallas", "philadelphia", "washington",
		"chicago", "detroit", "greenbay", "minnesota",
		"atlanta", "carolina", "neworlean", "tampabay",
		"arizona", "stlouis", "sanfrancisco", "seattle" 
	};
	string[] randomSkin = {
		"european", "african", "asian", "latino"
	};
	string skin;
	
    void Start()
    {
        uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();		
		
		anim = GetComponent<Animator>();
		anim.SetTrigger("MainMenu");
		Randomize();
		SetTeamSprites();
    }
	
	void Randomize () {
		// The integer overload of Random.Range excludes its maximum, so the index runs from 0 to
		// Length-1.
		ID = randomIDs[Random.Range(0, randomIDs.Length)];
		skin = randomSkin[Random.Range(0, randomSkin.Length)];
	}
	
	public void SetTeamSprites() {
		body.sprite = uiPlayerSpritesData.GetBodySprite(ID);
		head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_" + skin);
		legs.sprite = uiPlayerSpritesData.GetLegSprite(ID);
		// Arms use the bare skin key, so this figure never shows sleeves.
		arml.sprite = uiPlayerSpritesData.GetArmSprite(skin);
		armr.sprite = uiPlayerSpritesData.GetArmSprite(skin);
	}
}
