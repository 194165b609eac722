/*
 * Drives the player character. Each frame it moves the body upward, pulls it toward the pointer or
 * finger, and clamps it inside the horizontal field borders; after other updates it tilts the body
 * toward the pointer. Trigger contacts either end the run through Die or report a score, and Retry
 * restores the running state after Die. The public UseSkillDash starts a half-second dash that
 * outlasts its own end with invincibility. Shared flags isDead, isInvincible and skillDashActive
 * decide which movement and collision paths run, and other scripts reach the instance through
 * GetInstance once Awake has set it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerController : MonoBehaviour 
{

    /// <summary>
    /// Half-width of the field in world units: x is clamped to between -3.9 and 3.9 every frame,
    /// and tilt is zeroed at either edge.
    /// </summary>
    const float X_POS_LIMIT = 3.9f;
    /// <summary>
    /// Tilt cap in degrees, on both sides.
    /// </summary>
    const float ANGLE_LIMIT = 20f;

    /// <summary>
    /// Upward speed in units per second; the dash moves at twice this value.
    /// </summary>
    public float idleSpeed = 5f;
    /// <summary>
    /// Base follow factor for pointer steering; GetSpeed lowers it by half the pointer distance.
    /// </summary>
    public float speed;
    /// <summary>
    /// World-unit offset above the pointer used as the steering target; Start overwrites it from
    /// the saved FingerDistance value. Movement adds half of it, while rotation adds all of it.
    /// </summary>
    public float touchDistance = 1.5f;
    /// <summary>
    /// When true, opponent contact does not call Die.
    /// </summary>
    public bool godMode;
    /// <summary>
    /// Sprites shown and hidden together by blinking, HidePlayer and ShowPlayer.
    /// </summary>
    public SpriteRenderer[] renderers;

    /// <summary>
    /// Enabled only between UseSkillDash and DisableSkillDash.
    /// </summary>
    public CircleCollider2D skillCollider;
    public GameObject collisionParticlePrefab;

    /// <summary>
    /// Activated and deactivated by SlowMoController as slow motion starts and ends.
    /// </summary>
    public GameObject skillZones;
    /// <summary>
    /// Becomes more opaque as time slows; see ChangeCircleAlfa.
    /// </summary>
    public SpriteRenderer srCircle;

    /// <summary>
    /// Deactivated in Die and reactivated in Retry.
    /// </summary>
    public GameObject animTriggers;

    /// <summary>
    /// Set by whichever PlayerController ran Awake last.
    /// </summary>
    static PlayerController Instance;

    GameController gc;

    Animator anim;

    // Local speed based on distance between player and mouse
    float localSpeed;

    float animatorSpeed = 1f;   // Change player speed animation based on velocity

    /// <summary>
    /// Frame counter. The animator speed is recomputed once this passes 10, which is every 11th
    /// frame.
    /// </summary>
    int changeSpeedEveryXFrames;

    float lastFrameY;   // Player y position on last frame, used for velocity measurement
    /// <summary>
    /// Time of the last speed sample, paired with lastFrameY.
    /// </summary>
    float lastFrameTime;

    // HIT LATER

    bool isDead;
    /// <summary>
    /// Set for a timed window by EnableInvincibility; while true, opponent contact is ignored.
    /// </summary>
    bool isInvincible;

    // BLINKING WHEN HIT

    bool isBlinking;

    /// <summary>
    /// Accumulates time between visibility toggles. blinkSpeed is the toggle interval, so 0.125 s
    /// gives four on/off cycles per second.
    /// </summary>
    float blinkTimer;
    float blinkSpeed = 0.125f;

    /// <summary>
    /// Tracks whether the renderers are currently visible during blinking.
    /// </summary>
    bool blinkOn = true;

    // USE SKILLS

    bool skillDashActive;

    /// <summary>
    /// Assigns Instance in Awake so that other scripts' Start methods can already find the player.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }
        
    void Start () 
	{
        gc = GameController.GetInstance();
        anim = GetComponent<Animator>();

        SetTouchDistance();
	}

	/// <summary>
	/// A stored value below 1 is replaced by 1.5 and saved, so touchDistance ends up at least 1.
	/// </summary>
	void SetTouchDistance()
	{
		// Check fingerDistance PlayerPref
		if (ObscuredPrefs.GetFloat("FingerDistance") < 1f) {
			ObscuredPrefs.SetFloat ("FingerDistance", 1.5f);
		}

		// Set touchDistance to PlayerPrefs value
		touchDistance = ObscuredPrefs.GetFloat ("FingerDistance");
	}
	
	/// <summary>
	/// A dash replaces normal movement and input. Border clamping runs after whichever move
	/// happened, so the player never ends the frame outside the field.
	/// </summary>
	void Update () 
	{
        if (isBlinking) {
            HandleBlinking();
        }

        if (skillDashActive) {
            // Moves in world space, so the dash goes straight up regardless of the current tilt.
            transform.Translate(Vector3.up * Time.deltaTime * idleSpeed * 2, Space.World);  
        } else if (GameController.isGameStarted && !isDead) {
            MoveByIdleSpeed();
            HandleMouseAndTouchInput();
            ChangeAnimatorsSpeed();
        } 

        LockPlayerToFieldBorders();

        if (Time.timeScale < 1f) {
            ChangeCircleAlfa();
        }
	}

    /// <summary>
    /// Toggles all renderers each time blinkTimer reaches blinkSpeed, then restarts the timer from
    /// zero; any time beyond blinkSpeed is dropped.
    /// </summary>
    void HandleBlinking() {
        blinkTimer += Time.deltaTime;

        if (blinkTimer >= blinkSpeed) {
            if (blinkOn) {
                for (int i = 0; i < renderers.Length; i++) {
                    renderers[i].enabled = false;
                }
                blinkOn = false;
            } else {
                for (int i = 0; i < renderers.Length; i++) {
                    renderers[i].enabled = true;
                }
                blinkOn = true;
            }
            blinkTimer = 0f;
        }
    }

    /// <summary>
    /// Rotation runs after Update's movement, so it aims from this frame's clamped position.
    /// </summary>
    void LateUpdate() {
        if (GameController.isGameStarted && !isDead) {
            HandlePlayerRotation();
        }
    }

    /// <summary>
    /// The sampled value is clamped to the range 1 to 3. For example, a 0.5 rise over 0.2 s gives
    /// 0.5 × 0.2 / 10 × 15 = 0.15, which clamps to 1. Only the PlayerRun state uses the value;
    /// every other state runs at 1.
    /// </summary>
    void ChangeAnimatorsSpeed() {
        // Player appearance animation
        changeSpeedEveryXFrames++;
        if (changeSpeedEveryXFrames > 10) {
            changeSpeedEveryXFrames = 0;

            // Subtract values from current and last position and time to feed the animator
            animatorSpeed = Mathf.Clamp(((transform.position.y - lastFrameY) * (Time.time - lastFrameTime) / 10f) * 15, 1f, 3f);

            lastFrameY = transform.position.y;
            lastFrameTime = Time.time;

            if (anim.GetCurrentAnimatorStateInfo(0).IsName("PlayerRun")) {
                anim.speed = animatorSpeed;
            } else {
                anim.speed = 1f;
            }
        }
	}

    /// <summary>
    /// Translate uses local space here, so a tilted player also drifts sideways along its facing.
    /// </summary>
    void MoveByIdleSpeed() {
        // Player always moves upwards by a fixed speed
        transform.Translate(Vector3.up * Time.deltaTime * idleSpeed);
    }

    /// <summary>
    /// Skipped while time is slowed, and for touches in the top 15% of the screen. The lerp
    /// fraction is GetSpeed() × deltaTime. With speed 10 and a pointer 4 units away, the fraction
    /// is 8 × 0.0167 ≈ 0.13 at 60 fps. A negative speed clamps the fraction to 0, so the player
    /// doesn't move.
    /// </summary>
    void HandleMouseAndTouchInput() {
        // Handle mouse & finger input
        if (Input.GetMouseButton(0) && Time.timeScale >= 1f) {

            // Disable controls on HUD area ( upper 15% of the screen )
            Vector3 mousePos = Input.mousePosition;
            if (mousePos.y > Screen.height * 0.85f) {
                return;
            }

            Vector3 pointerPos = Camera.main.ScreenToWorldPoint (mousePos);
            pointerPos = new Vector3 (pointerPos.x, pointerPos.y + (touchDistance * 0.5f), -1);
            Vector3 lerpTarget = Vector3.Lerp (transform.position, pointerPos, GetSpeed () * Time.deltaTime);
            transform.position = new Vector3 (lerpTarget.x, lerpTarget.y, -1);
        }
    }

    void LockPlayerToFieldBorders() {
        // Lock player to X axis field borders
        if (transform.position.x > PlayerController.X_POS_LIMIT) {
            transform.position = new Vector3(PlayerController.X_POS_LIMIT, transform.position.y, transform.position.z);
        } else if (transform.position.x < -PlayerController.X_POS_LIMIT) {
            transform.position = new Vector3(-PlayerController.X_POS_LIMIT, transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// Alpha is 1 minus timeScale, so a timeScale of 0.05 gives 0.95.
    /// </summary>
    void ChangeCircleAlfa() {
        srCircle.enabled = true;
        srCircle.color = new Color(1, 1, 1, 1 - Time.timeScale);
    }

    /// <summary>
    /// At timeScale 0.9 or below, the player is held upright. Atan2 measures the angle from +x, and
    /// subtracting 90 makes straight up equal 0. A pointer directly to the right gives -90, which
    /// clamps to -20.
    /// </summary>
    void HandlePlayerRotation() {
        
        if (Time.timeScale <= 0.9) {
            transform.rotation = Quaternion.identity;
            return;
        }

        bool isRunning = anim.GetCurrentAnimatorStateInfo(0).IsName("PlayerRun");
        if (isRunning) {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            mousePos = mousePos + new Vector3 (0f, touchDistance, 0f);
            Vector3 direction = mousePos - transform.position;
            float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg - 90;

            // Max angle on right side = 20
            if (angle < -ANGLE_LIMIT) {
                angle = -ANGLE_LIMIT;
            }

            // Max angle on left side = 20
            if (angle > ANGLE_LIMIT) {
                angle = ANGLE_LIMIT;
            }

            // Disable rotation if player have hit the field border
            if (transform.position.x >= PlayerController.X_POS_LIMIT || transform.position.x <= -PlayerController.X_POS_LIMIT) {
                angle = 0;
            }

            // Rotate player in forwardVector based on angle calculations
            transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
        }
    }

    /// <summary>
    /// Opponent contact is ignored when the player is dead, in god mode or invincible. ScoreTrigger
    /// contact reports a touchdown regardless of these flags.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Opponent" && !isDead && !godMode
            && !isInvincible) {
            Die();
		}

		if (other.tag == "ScoreTrigger") 
		{
			gc.Touchdown ();
		}
	}

	/// <summary>
	/// Resets the animator speed so Stand plays at normal rate, and disables animTriggers so no
	/// further push or spin reactions fire.
	/// </summary>
	void Die()
	{
        isDead = true;
        anim.speed = 1f;

        anim.SetTrigger("Stand");
        gc.Tackled();

        DisableAnimTriggers();
	}
		
	public void HidePlayer()
	{
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].enabled = false;
		}
	}

	public void ShowPlayer()
	{
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].enabled = true;
		}
    }

    /// <summary>
    /// Clears pending action triggers before setting Run, so a stale push or spin can't play after
    /// the restart.
    /// </summary>
    public void Retry() {
        isDead = false;

        ResetAnimationTriggers();

        anim.SetTrigger("Run");

        EnableAnimTriggers();
    }

    /// <summary>
    /// Clears every pending push, spin and block trigger and restores the animator speed to 1.
    /// </summary>
    void ResetAnimationTriggers() {
        anim.ResetTrigger("SpinLeft");
        anim.ResetTrigger("SpinRight");
        anim.ResetTrigger("PushLeft");
        anim.ResetTrigger("PushRight");
        anim.ResetTrigger("BlockLeft");
        anim.ResetTrigger("BlockRight");
        anim.speed = 1;
    }

    public void EnableSkillZones() {
        skillZones.SetActive(true);
    }

    public void DisableSkillZones() {
        skillZones.SetActive(false);
    }

    /// <summary>
    /// Acts only when SlowMoController reports a ready skill and the player is alive. It consumes
    /// the skill, starts refilling the timer and ends slow motion. The 2 s invincibility outlasts
    /// the 0.5 s dash, and the camera moves at 8 during the dash and 5 afterwards.
    /// </summary>
    public void UseSkillDash() {
        if (SlowMoController.GetInstance().CanUseSkill() && !isDead) {
            ResetAnimationTriggers();
            anim.SetTrigger(RandomizeSkillAnimation());
            EnableInvincibility(2f);
            skillCollider.enabled = true;
            skillDashActive = true;

            SlowMoController.GetInstance().SetCanUseSkill(false);
            SlowMoController.GetInstance().ResetSkillTimer();
            SlowMoController.GetInstance().DisableSlowMo();
            AudioManager.GetInstance().PlaySkillUsed();

            CameraFollow.GetInstance().SetIdleSpeed(8f);

            Invoke("DisableSkillDash", 0.5f);
        }
    }

    /// <summary>
    /// Splits [0,1] into four quarters. For example, 0.6 gives SkillLeft, and 0.25 or below gives
    /// SkillDash.
    /// </summary>
    string RandomizeSkillAnimation() {
        float r1 = Random.Range(0f, 1f);

        if (r1 > 0.75f) {
            return "SkillRight";
        } else if (r1 > 0.5) {
            return "SkillLeft";
        } else if (r1 > 0.25f) {
            return "SkillShoulder";
        }
        return "SkillDash";
    }

    /// <summary>
    /// Undoes the dash state set in UseSkillDash and returns the camera to speed 5.
    /// </summary>
    void DisableSkillDash() {
        ResetAnimationTriggers();
        skillCollider.enabled = false;
        skillDashActive = false;

        SlowMoController.GetInstance().DisableSlowMo();

        CameraFollow.GetInstance().SetIdleSpeed(5f);

        AudioManager.GetInstance().PlayCrowdCheer();
    }

    void EnableInvincibility(float invincibilityTime) {
        isInvincible = true;

        Invoke("DisableInvincibility", invincibilityTime);
    }

    void DisableInvincibility() {
        isInvincible = false;
    }

    void EnableBlinking() {
        isBlinking = true;
    }

    void DisableBlinking() {
        isBlinking = false;

        for (int i = 0; i < renderers.Length; i++) {
            renderers[i].enabled = true;
        }

        blinkOn = true;
    }

    void DisableAnimTriggers() {
        animTriggers.SetActive(false);
    }

    void EnableAnimTriggers() {
        animTriggers.SetActive(true);
    }

	/// <summary>
	/// Measures in the x-y plane only, so camera depth doesn't affect the distance.
	/// </summary>
	float GetDistance()
	{
		// Get World Position from Finger Tap; Z = 0
		Vector3 mousePoint = Input.mousePosition;
		mousePoint = Camera.main.ScreenToWorldPoint(mousePoint);
		mousePoint.z = 0;

		// Return Distance from Finger to Player
		float distance = Vector2.Distance(new Vector2(mousePoint.x, mousePoint.y), new Vector2(transform.position.x, transform.position.y));
		return distance;
	}

    /// <summary>
    /// A farther pointer gives a slower follow. With speed 10 and distance 4, the result is 10 - 2
    /// = 8; at a distance of 20 or more, it is 0 or less.
    /// </summary>
    float GetSpeed()
    {
        localSpeed = this.speed - (GetDistance() * 0.5f);
        return localSpeed;
    }

    public static PlayerController GetInstance()
    {
        return Instance;
    }
}
