/*
 * Controls the slow-motion skill panel. A static instance set in Awake gives other code access to
 * it. The left or right button set is shown from the stored LeftHanded setting. Each frame, button
 * opacity and the disable and pause objects follow whether slow motion is active. An animator
 * slides the panel in and out, and the tackle and retry handlers do so only while canUseSkill is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UISlowMoSkills : MonoBehaviour {

    /// <summary>
    /// Holds the most recently awakened panel; GetInstance returns null until one has run Awake.
    /// </summary>
    private static UISlowMoSkills instance;

    public GameObject left;
    public GameObject right;
    public CanvasGroup leftButton;
    public CanvasGroup rightButton;
    public CanvasGroup leftIcon;
    public CanvasGroup rightIcon;
    public GameObject disableSlowMoButton;
    public GameObject pause;

    private Animator anim;
    private SlowMoController smc;
    private bool canUseSkill;

    void Awake () {
        instance = this;
        anim = GetComponent<Animator>();
    }

    void OnEnable () {
        CheckSideSetting();
    }

    void Start () {
        // smc is only set in Start, so Update depends on SlowMoController already existing by
        // then.
        smc = SlowMoController.GetInstance();
    }

    public void CheckSideSetting () {
        if (ObscuredPrefs.GetBool("LeftHanded")) {
            left.SetActive(true);
            right.SetActive(false);
        }
        else {
            left.SetActive(false);
            right.SetActive(true);
        }
    }

    void Update () {
        UpdateButtonStatus();
    }

    void UpdateButtonStatus () {
        if (smc.IsSlowMoActive()) {
            disableSlowMoButton.SetActive(true);
            pause.SetActive(true);
            leftButton.alpha = 1f;
            rightButton.alpha = 1f;
            leftIcon.alpha = 1f;
            rightIcon.alpha = 1f;
        }
        else {
            disableSlowMoButton.SetActive(false);
            pause.SetActive(false);
            leftButton.alpha = 0.5f;
            rightButton.alpha = 0.5f;
            leftIcon.alpha = 0.8f;
            rightIcon.alpha = 0.8f;
        }
    }

    public void SlideIn () {
        leftButton.interactable = true;
        rightButton.interactable = true;
        // Clearing the opposite trigger stops a pending Outro from firing right after the Intro.
        anim.ResetTrigger("Outro");
        anim.SetTrigger("Intro");
    }

    public void SlideOut () {
        leftButton.interactable = false;
        rightButton.interactable = false;
        anim.ResetTrigger("Intro");
        anim.SetTrigger("Outro");
    }

    public void HandleTackled () {
        if (canUseSkill) {
            SlideOut();
        }
    }

    public void HandleRetry () {
        if (canUseSkill) {
            // canUseSkill is checked now, not when SlideIn fires 3 seconds later.
            Invoke("SlideIn", 3f);
        }
    }

    public void DisableSlowMoButton () {
        SlowMoController.GetInstance().DisableSlowMo();
    }

    public void SetCanUseSkill (bool value) {
        canUseSkill = value;
    }

    public void ButtonSkillDash () {
        GameController.GetInstance().GetPlayer().GetComponent<PlayerController>().UseSkillDash();
        // Marks skills as being performed after asking the player to dash.
        smc.SetPerformingSkills(true);
    }

    public static UISlowMoSkills GetInstance () {
        return instance;
    }
    
}
