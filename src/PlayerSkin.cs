/*
 * Applies the current skin to the six body-part renderers of a player figure. On Start it first
 * randomizes the skin when the "IsRandom" preference is set. ChangeSprites then has
 * PlayerSkinController check the current skin and copies its sprites. One arm sprite is shared by
 * both arms and one leg sprite by both legs.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerSkin : MonoBehaviour 
{
	public SpriteRenderer body;
	public SpriteRenderer head;
	public SpriteRenderer arml;
	public SpriteRenderer armr;
	public SpriteRenderer legl;
	public SpriteRenderer legr;

    PlayerSkinController psc;

    void Start()
    {
        psc = PlayerSkinController.GetInstance();

        // Randomizing before ChangeSprites makes the new random skin the one that gets applied.
        HandleRandom();
        
        ChangeSprites();
    }

    void HandleRandom()
    {
        //Randomize skin colors
        if(ObscuredPrefs.GetBool("IsRandom"))
        {
            psc.RandomizeSkin();
        }
    }

	public void ChangeSprites()
	{
        // Called before the getters so they return sprites for the checked skin. ChangeSprites is
        // public, so it can be called again after the skin changes.
        psc.CheckCurrentSkin();

		body.sprite = psc.GetBodySprite();
		head.sprite = psc.GetHeadSprite();
		arml.sprite = psc.GetArmSprite();
		armr.sprite = psc.GetArmSprite();
		legl.sprite = psc.GetLegSprite();
		legr.sprite = psc.GetLegSprite();
	}
}
