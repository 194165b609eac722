/*
 * Displays the skill charge. Each frame it sets the Image fill from SlowMoController's timer ratio
 * and picks a sprite: full when a skill is ready, otherwise boosted or basic. On enable it reads
 * the current player's boosted flag from prefs and passes it to SlowMoController.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class SlowMoBar : MonoBehaviour {

    public Sprite fillSpriteFull;
    public Sprite fillSpriteBoosted;
    public Sprite fillSpriteBasic;

    SlowMoController smc;
    Image fillBar;

    bool isBoosted;

    /// <summary>
    /// OnEnable runs before Start, so CheckBoostedStatus uses GetInstance directly while smc is
    /// still unset.
    /// </summary>
    void OnEnable() {
        CheckBoostedStatus();
    }

    void Start () {
        smc = SlowMoController.GetInstance();
        fillBar = GetComponent<Image>();
    }
	
	void Update () {
        UpdateBar();
        ChangeBarColor();
    }

    void CheckBoostedStatus()
    {
        isBoosted = false;

        // The key is the stored CurrentPlayer string followed by "_boosted".
        if (ObscuredPrefs.GetBool(ObscuredPrefs.GetString("CurrentPlayer") + "_boosted")) {
            isBoosted = true;
            SlowMoController.GetInstance().SetBoostedStatus(true);
        } else {
            isBoosted = false;
            SlowMoController.GetInstance().SetBoostedStatus(false);
        }
    }

    void UpdateBar() {
        fillBar.fillAmount = smc.GetFillBarAmount();
    }

    void ChangeBarColor() {
        if (smc.CanUseSkill()) {
            fillBar.sprite = fillSpriteFull;
        } else if (isBoosted) {
            fillBar.sprite = fillSpriteBoosted;
        } else {
            fillBar.sprite = fillSpriteBasic;
        }
    }
} 
