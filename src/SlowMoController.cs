/*
 * Runs slow motion and skill charging on unscaled time. Releasing the pointer starts slow motion:
 * timeScale holds at 0.05 for one second, then rises linearly, and DisableSlowMo ends it once
 * timeScale reaches 1 and blocks re-entry for 0.5 s. Meanwhile a skill timer fills while slow
 * motion is off and unlocked, twice as fast when boosted; at 10 it marks the skill ready and
 * slides the skill UI in. A fader sprite and the mixer's pitch and lowpass follow timeScale each
 * frame.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SlowMoController : MonoBehaviour {

    static SlowMoController Instance;

    public AudioMixer masterMixer;

    SpriteRenderer slowMoFader;

	/// <summary>
	/// Set through LockSlowMo; blocks both slow-motion input and skill charging.
	/// </summary>
	bool slowMoLock;
    /// <summary>
    /// Starts false and becomes true only through the delayed call from EnableCanSlowMo.
    /// </summary>
    bool canSlowMo;
    bool isActive;
    float activeTime;
    /// <summary>
    /// Slow motion stays at timeScale 0.05 for fullSlowMoTime seconds; maxActiveTime sets the slope
    /// of the ramp back to normal speed.
    /// </summary>
    float fullSlowMoTime = 1f;
    float maxActiveTime = 3f;
    float fadeTimer;

    // Skills

    bool canUseSkill;
    bool performingSkill;

    bool isBoosted;                     // If player is boosted, the skill timer fills faster
    bool resetingSkillTimer;
    float boostedMultiplier = 2f;       // Multiplies skillTimer increasing by this value

    float skillTimeNeeded = 10f;        // Need X seconds to use a skill
    /// <summary>
    /// Starts at 9 of the 10 needed, so the first skill is ready after 1 s, or 0.5 s when boosted.
    /// </summary>
    float skillTimer = 9f;              // Begin with 9 seconds

    // Audio

    float pitch = 1f;
    /// <summary>
    /// Lowpass cutoff in hertz; 22000 leaves the audio effectively unfiltered.
    /// </summary>
    float lowpass = 22000f;

    /// <summary>
    /// The fader reaches its target alpha once fadeTimer × 5 reaches 1, which takes 0.2 s.
    /// </summary>
    float fadeSpeed = 5f;

    void Awake() {
        Instance = this;
        slowMoFader = GameObject.Find("SlowMoFader").GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// SetCanUseSkill(false) syncs UISlowMoSkills at startup; canUseSkill is already false, so no
    /// slide-out plays.
    /// </summary>
    void Start() {
        UIController.GetInstance().ShowSlowMoSkillsUI();
        SetCanUseSkill(false);
    }
	
	void Update () {
        if (!GameController.isGamePaused && GameController.isGameStarted) {
            if (isActive) {
                // Counts real time, so the slow-motion schedule doesn't stretch while time is
                // slowed.
                activeTime += Time.unscaledDeltaTime;
                if (activeTime < fullSlowMoTime) {
                    Time.timeScale = 0.05f;
                } else {
                    // At activeTime 2, timeScale is (1 / 2) + 0.05 = 0.55. It reaches 1 at
                    // activeTime 2.9, and slow motion then ends.
                    Time.timeScale = ((activeTime - fullSlowMoTime) / (maxActiveTime - fullSlowMoTime)) + 0.05f;
                }

                if (Time.timeScale >= 1f) {
                    DisableSlowMo();
                }
            }

            if (canSlowMo && !slowMoLock && !performingSkill) {
                HandleSlowMoInput();
            }

            UpdateSkillTimer();
        }

        HandleFader();
        HandleAudio();
    }

    /// <summary>
    /// While resetting, the timer eases toward -0.1 by 10% per frame; once below 0, it clamps to 0
    /// and the reset ends. At 10 it clamps and reports the skill ready on every frame, but the UI
    /// slides in only on the first change.
    /// </summary>
    void UpdateSkillTimer() {
        if (resetingSkillTimer) {
            skillTimer = Mathf.Lerp(skillTimer, -0.1f, 0.1f);
        } else if (!slowMoLock && !isActive) {
            if (isBoosted) {
                skillTimer += Time.unscaledDeltaTime * boostedMultiplier;
            } else {
                skillTimer += Time.unscaledDeltaTime;
            }
        }


        if (skillTimer >= skillTimeNeeded) {
            skillTimer = skillTimeNeeded;
            SetCanUseSkill(true);
        } else if (skillTimer < 0) {
            skillTimer = 0;
            resetingSkillTimer = false;
        }
    }

    /// <summary>
    /// Fires on the pointer's release, not on the press.
    /// </summary>
    void HandleSlowMoInput() {
        if (Input.GetMouseButtonUp(0)) {
            EnableSlowMo();
        }
    }

    /// <summary>
    /// Alpha eases from 0 toward 1.02 minus timeScale. At timeScale 0.05 the target is 0.97. At
    /// normal speed the timer restarts every frame, which keeps the alpha near zero.
    /// </summary>
    void HandleFader() {
        fadeTimer += Time.unscaledDeltaTime;
        float fadeAlfa = Mathf.Lerp(0f, 1.02f - Time.timeScale, fadeTimer * fadeSpeed);
        slowMoFader.color = new Color(slowMoFader.color.r, slowMoFader.color.g, slowMoFader.color.b, fadeAlfa);

        if (Time.timeScale >= 1f) {
            fadeTimer = 0f;    
        }
    }

    /// <summary>
    /// Skipped after a tackle. Pitch eases toward timeScale within 0.5 to 1. The lowpass cutoff
    /// eases toward timeScale × 22000 within 1000 to 22000, so timeScale 0.05 targets 1100 Hz.
    /// </summary>
    void HandleAudio() {
        if (!GameController.isTackled) {
            pitch = Mathf.Clamp(Mathf.Lerp(pitch, Time.timeScale, 0.1f), 0.5f, 1f);
            masterMixer.SetFloat("SlowMoPitch", pitch);

            lowpass = Mathf.Clamp(Mathf.Lerp(lowpass, Time.timeScale * 22000f, 0.1f), 1000f, 22000f);
            masterMixer.SetFloat("SlowMoLowpass", lowpass);
        }
    }

    public void ResetSkillTimer() {
        resetingSkillTimer = true;
    }

    public void SetBoostedStatus(bool status) {
        isBoosted = status;
    }

    public bool CanSlowMo()
	{
		return canSlowMo;
	}

	// Re-enable slow motion after the given delay
	public void EnableCanSlowMo(float delay)
	{
		// The flag is set only after the delay, so re-entry stays blocked until then.
		Invoke("DelayedEnableCanSlowMo", delay);
	}

	void DelayedEnableCanSlowMo()
	{
		canSlowMo = true;
	}

    public bool CanUseSkill() {
        return canUseSkill;
    }

    /// <summary>
    /// The slide animations play only when the value changes, but UISlowMoSkills receives the value
    /// on every call.
    /// </summary>
    public void SetCanUseSkill(bool value) {
        if (value) {
            if (canUseSkill != value) {
                UISlowMoSkills.GetInstance().SlideIn();
                UIController.GetInstance().BumpInGameBar();
            }
        } else {
            if (canUseSkill != value) {
                UISlowMoSkills.GetInstance().SlideOut();
            }
        }
        
        canUseSkill = value;
        UISlowMoSkills.GetInstance().SetCanUseSkill(value);
    }

	/// <summary>
	/// Doesn't check canSlowMo or the lock itself; only the input path checks them.
	/// </summary>
	public void EnableSlowMo()
	{
		isActive = true;
		fadeTimer = 0f;

		CameraAnimation.GetInstance ().SlowMoZoomOut ();

        PlayerController.GetInstance().EnableSkillZones();
	}

	/// <summary>
	/// Restores normal time and clears the slow-motion state, then blocks new slow motion for 0.5
	/// s.
	/// </summary>
	public void DisableSlowMo()
	{
		isActive = false;
		fadeTimer = 0f;
		Time.timeScale = 1f;
		performingSkill = false;
		activeTime = 0f;

		canSlowMo = false;
		EnableCanSlowMo (0.5f);

        CameraAnimation.GetInstance ().SlowMoEnd ();

        PlayerController.GetInstance().DisableSkillZones();
    }

	/// <summary>
	/// While true, slow-motion input is ignored, and entering this state restores normal time.
	/// </summary>
	public void SetPerformingSkills(bool state)
	{
		performingSkill = state;
		if (performingSkill) {
			Time.timeScale = 1f;
		}
	}

    public void LockSlowMo() {
        slowMoLock = true;
    }

    public void UnlockSlowMo() {
        slowMoLock = false;
    }

    /// <summary>
    /// Between 0 and 1 after each update, because the timer is clamped to 0 to 10. For example, 9
    /// gives 0.9.
    /// </summary>
    public float GetFillBarAmount() {
        return skillTimer / skillTimeNeeded;
    }

    public bool IsSlowMoActive() {
        return isActive;
    }

    public static SlowMoController GetInstance()
    {
        return Instance;
    }

}
