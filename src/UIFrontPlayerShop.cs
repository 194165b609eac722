/*
 * Drives one player card in the shop. It reads unlock, new, boosted and away flags from
 * ObscuredPrefs keyed by the card's ID, greys the figure out with a material when locked, picks an
 * animation trigger and rescales itself when selected or customized. OnEnable runs on every
 * activation, so lock state, new flags and requirement text refresh each time the card is shown.
 * Start runs once, handling boost status, first-time skin setup, default scale, sprites and
 * animation. ExecuteInEditMode makes these callbacks run in the editor as well, where
 * UILoadShopData creates cards and assigns their ID, name and position.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UIFrontPlayerShop : MonoBehaviour {
    public Image body;
    public Image head;
    public Image arml;
    public Image armr;
    public Image legs;
    public Material grayscaleMaterial;
    /// <summary>
    /// Private fields serialized so values assigned in the editor are shown in the inspector and
    /// saved with the object.
    /// </summary>
    [SerializeField]
    private string ID;
    [SerializeField]
    private string playerName;
    [SerializeField]
    private string unlockRequirements;
    [SerializeField]
    private int shopPosition;
    [SerializeField]
    private bool isUnlocked;
    [SerializeField]
    private bool isAway;
    [SerializeField]
    private bool isNew;
    [SerializeField]
    private bool isNewAway;
    [SerializeField]
    private bool isBoosted;
    UIPlayerSpritesData uiPlayerSpritesData;
    Animator anim;
    RectTransform rectTransform;

    // called first
    void Awake()
    {
        anim = GetComponent<Animator>();
        rectTransform = GetComponent<RectTransform>();
        // UIPlayerSpritesData must already have its instance when this Awake runs, or later sprite
        // lookups will use null.
        uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();
    }

    // called second
    void OnEnable()
    {
        CheckIfUnlocked();
        CheckNewStatus();
        SetUnlockRequirements();
    }

    // called third
    void Start()
    {
        CheckBoostedStatus();
        SetUpPlayerSettings();
        Deselect();
        SetTeamSprites();
        SetAnimation();
    }

    public void CheckIfUnlocked()
    {
        // Unlock state is stored under the bare ID key; the colour or grey look is applied right
        // away from it.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID) == true)
        {
            isUnlocked = true;
        }
        else
        {
            isUnlocked = false;
        }

        if (isUnlocked == true)
        {
            SaturatePlayer();
        }
        else
        {
            DesaturatePlayer();
        }
    }

    public void CheckNewStatus()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "_isNew") == true)
        {
            isNew = true;
        }
        else
        {
            isNew = false;
        }

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "_isNewAway") == true)
        {
            isNewAway = true;
        }
        else
        {
            isNewAway = false;
        }
    }

    public void CheckBoostedStatus()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "_boosted") == true)
        {
            isBoosted = true;
        }
        else
        {
            isBoosted = false;
        }
    }

    /// <summary>
    /// New takes priority over Unlocked, which takes priority over Locked, so a new card plays New
    /// even if it is unlocked.
    /// </summary>
    public void SetAnimation()
    {
        if (isNew == true)
        {
            anim.SetTrigger("New");
        }
        else if (isUnlocked == true)
        {
            anim.SetTrigger("Unlocked");
        }
        else
        {
            anim.SetTrigger("Locked");
        }
    }

    /// <summary>
    /// Sets isAway, which makes GetID add the "_away" suffix.
    /// </summary>
    void CheckAway()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "_away") == true)
        {
            isAway = true;
        }
        else
        {
            isAway = false;
        }
    }

    /// <summary>
    /// Runs once per ID, guarded by the ID+"isSetUp" key. Random.Range(0, 5) gives 0 to 4, and 4
    /// falls to default, so european is picked with odds 2 in 5 and each other skin 1 in 5. Sleeves
    /// start as the skin name, which sends SetTeamSprites to its last branch and shows bare arms.
    /// </summary>
    void SetUpPlayerSettings()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "isSetUp") == false)
        {
            Debug.Log("SettingUpPlayer");

            int randomCase = Random.Range(0, 5);

            switch (randomCase)
            {
                case 0:
                    PlayerPrefs.SetString("SkinColor" + ID, "african");
                    break;
                case 1:
                    PlayerPrefs.SetString("SkinColor" + ID, "european");
                    break;
                case 2:
                    PlayerPrefs.SetString("SkinColor" + ID, "asian");
                    break;
                case 3:
                    PlayerPrefs.SetString("SkinColor" + ID, "latino");
                    break;
                default:
                    PlayerPrefs.SetString("SkinColor" + ID, "european");
                    break;
            }

            PlayerPrefs.SetString("Sleeves" + ID, PlayerPrefs.GetString("SkinColor" + ID));
            Debug.Log("skin color = " + PlayerPrefs.GetString("SkinColor" + ID));
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(ID + "isSetUp", true);
        }
    }

    public void SetTeamSprites()
    {
        
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(ID + "_away") == true)
        {
            body.sprite = uiPlayerSpritesData.GetBodySprite(ID + "_away");
            legs.sprite = uiPlayerSpritesData.GetLegSprite(ID + "_away");
            head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_away_" + PlayerPrefs.GetString("SkinColor" + ID));
        }
        else
        {
            body.sprite = uiPlayerSpritesData.GetBodySprite(ID);
            head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_" + PlayerPrefs.GetString("SkinColor" + ID));
            legs.sprite = uiPlayerSpritesData.GetLegSprite(ID);
        }

        if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_team")
        {
            arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
            armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
        }
        else if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_black")
        {
            arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
            armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
        }
        else if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_white")
        {
            arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
            armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
        }
        else
        {
            arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
            armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
        }

        // The random card overrides the arms after the sleeve logic, so its saved sleeve choice
        // never shows.
        if (ID == "random")
        {
            arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_random");
            armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_random");
        }

        head.SetNativeSize();
        body.SetNativeSize();
    }

    /// <summary>
    /// All five parts share one grayscale material; SaturatePlayer sets null, which returns each
    /// Image to its default UI material.
    /// </summary>
    void DesaturatePlayer()
    {
        body.material = grayscaleMaterial;
        head.material = grayscaleMaterial;
        legs.material = grayscaleMaterial;
        arml.material = grayscaleMaterial;
        armr.material = grayscaleMaterial;
    }

    void SaturatePlayer()
    {
        body.material = null;
        head.material = null;
        legs.material = null;
        arml.material = null;
        armr.material = null;
    }

    public void DisableNewStatus()
    {
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(ID + "_isNew", false);
    }

    public void DisableNewAwayStatus()
    {
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(ID + "_isNewAway", false);
    }

    /// <summary>
    /// Scale 5.36 when selected, 3.35 when deselected (ratio 1.6) and 7 when customizing, matching
    /// the scale UILoadShopData gives new cards.
    /// </summary>
    public void Select()
    {
        rectTransform.localScale = Vector2.one * 5.36f;
    }

    public void Deselect()
    {
        rectTransform.localScale = Vector2.one * 3.35f;
    }

    public void Customize()
    {
        rectTransform.localScale = Vector2.one * 7f;
    }

    public string GetID()
    {
        if (isAway == true)
        {
            return ID + "_away";
        }
        return ID;
    }

    public string GetName()
    {
        return playerName;
    }

    /// <summary>
    /// For an unlocked card this returns the localized "UNLOCKED!" term; the random card puts the
    /// unlocked-team count in front, for example 12 of 32 gives "12/32" then a newline then the
    /// term. For a locked card it returns the text prepared by SetUnlockRequirements.
    /// </summary>
    public string GetUnlockRequirements()
    {
        if (isUnlocked == true)
        {
            if (ID == "random")
            {
                return PlayerUnlocker.GetInstance().GetUnlockedTeamsAmount() + "/" + PlayerUnlocker.GetInstance().GetTeamsAmount()
                + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("UNLOCKED!", false);
            }
            else return I2.Loc.LocalizationManager.GetTermTranslation("UNLOCKED!", false);
        }
        
        return unlockRequirements;
    }

    public int GetPosition()
    {
        return shopPosition;
    }

    public bool GetNewStatus()
    {
        return isNew;
    }

    public bool GetNewAwayStatus()
    {
        return isNewAway;
    }

    public void SetID(string idToSet)
    {
        ID = idToSet;
    }

    /// <summary>
    /// The term key is "UNLOCK_REQ_" plus the ID, and every {NEWLINE} placeholder in the
    /// translation is turned into a real line break.
    /// </summary>
    public void SetUnlockRequirements()
    {
        string lKey = "UNLOCK_REQ_" + ID;
        unlockRequirements = I2.Loc.LocalizationManager.GetTermTranslation(lKey, false);
        unlockRequirements = unlockRequirements.Replace("{NEWLINE}", "\n");
    }

    public void SetName(string nameToSet)
    {
        playerName = nameToSet;
    }

    public void SetShopPosition(int posToSet)
    {
        shopPosition = posToSet;
    }
}
