/*
 * Dresses the game-over figure in the currently selected player's team sprites. Start gets the
 * shared sprite source, fires the GameOver animation trigger, reads the CurrentPlayer ID from
 * ObscuredPrefs and then builds every sprite key from that ID. The away flag comes from
 * ObscuredPrefs, while skin colour and sleeve choice come from plain PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFrontPlayerGameOver : MonoBehaviour {
	public Image body;
	public Image head;
	public Image arml;
	public Image armr;
	public Image legs;
	/// <summary>
	/// Serialized so it shows in the inspector, but Start overwrites it from the stored current
	/// player.
	/// </summary>
	[SerializeField]
	private string ID;
	
	Animator anim;
    UIPlayerSpritesData uiPlayerSpritesData;


    void Start()
    {
        uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();
		
		anim = GetComponent<Animator>();
		anim.SetTrigger("GameOver");

		ID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("CurrentPlayer");
		SetTeamSprites();
    }
	
	/// <summary>
	/// Key example: ID "miami", skin "asian", away set gives body "miami_away" and head
	/// "miami_away_asian"; not away gives "miami" and "miami_asian". Sleeves "sleeve_team" maps to
	/// "sleeve_miami", black and white use the stored value as the key, and any other value,
	/// including an empty string, falls back to the skin colour key. Arms do not change between
	/// home and away.
	/// </summary>
	public void SetTeamSprites () {
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "_away") == true) {
			body.sprite = uiPlayerSpritesData.GetBodySprite(ID + "_away");
			legs.sprite = uiPlayerSpritesData.GetLegSprite(ID + "_away");
			head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_away_" + PlayerPrefs.GetString("SkinColor" + ID));
		} else {
			body.sprite = uiPlayerSpritesData.GetBodySprite(ID);
			head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_" + PlayerPrefs.GetString("SkinColor" + ID));
			legs.sprite = uiPlayerSpritesData.GetLegSprite(ID);
		}
		
		if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_team") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
			armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
		} else if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_black") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
		} else if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_white") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
		} else {
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
		}
		
		// Only head and body are resized to their sprite's native size; arms and legs keep their
		// rect sizes.
		head.SetNativeSize();
		body.SetNativeSize();
	}
}
