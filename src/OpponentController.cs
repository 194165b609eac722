/*
 * Moves one pooled opponent toward the player. Each enable resets its jump state and rolls whether
 * it is a jumper. Every frame it faces the player and walks along its local down axis while the
 * player is within runDistance and the run has started. A jumper lunges once on touching the
 * player's trigger, and a skill hit sends it leaping away. Either way it then stops chasing until
 * it is enabled again.
 */
using UnityEngine;

public class OpponentController : MonoBehaviour
{
	public float speed;

	public float runDistance = 18f;

	public bool isBig;
	public SpriteRenderer armLeft;
	public SpriteRenderer armRight;

	Transform player;  

	Animator animator;

	public ParticleSystem spiderSense;

	bool isJumper;
	bool isJumping;
	bool jumpFinished;
	bool isJumpingAway;

	float jumpSpeedMultiplier = 1.5f;
	float jumpingTime;  

	float jumpDelay = 0f;

	void Awake ()
	{
		animator = GetComponent<Animator> ();
		// Persists across scene loads like the pool, and OnLevelWasLoaded deactivates it so it
		// becomes free in the pool again.
		DontDestroyOnLoad (gameObject);
	}

	void OnLevelWasLoaded ()
	{
		gameObject.SetActive (false);
	}

	void OnEnable ()
	{
		SetUpJumping ();
	}

	void Start ()
	{
		player = GameController.GetInstance ().GetPlayer ().transform;

		RandomizeArmColor ();
	}

	void RandomizeArmColor ()
	{
		PlayerSkinController inst = PlayerSkinController.GetInstance ();
		
		// Range(0, 6) yields 0 to 5, one value per case. This runs only in Start, so a reused
		// opponent keeps its first arm sprites.
		int random = Random.Range (0, 6);
		if (isBig) {
			switch (random) {
			case 0:
				armLeft.sprite = inst.GetOpponentArmSprite ("big_european");
				armRight.sprite = inst.GetOpponentArmSprite ("big_european");
				break;
			case 1:
				armLeft.sprite = inst.GetOpponentArmSprite ("big_asian");
				armRight.sprite = inst.GetOpponentArmSprite ("big_asian");
				break;
			case 2:
				armLeft.sprite = inst.GetOpponentArmSprite ("big_african");
				armRight.sprite = inst.GetOpponentArmSprite ("big_african");
				break;
			case 3:
				armLeft.sprite = inst.GetOpponentArmSprite ("big_latino");
				armRight.sprite = inst.GetOpponentArmSprite ("big_latino");
				break;
			case 4:
				armLeft.sprite = inst.GetOpponentArmSprite ("big_white");
				armRight.sprite = inst.GetOpponentArmSprite ("big_white");
				break;
			case 5:
				armLeft.sprite = inst.GetOpponentArmSprite ("big_black");
				armRight.sprite = inst.GetOpponentArmSprite ("big_black");
				break;
			}
		} else {
			switch (random) {
			case 0:
				armLeft.sprite = inst.GetOpponentArmSprite ("normal_european");
				armRight.sprite = inst.GetOpponentArmSprite ("normal_european");
				break;
			case 1:
				armLeft.sprite = inst.GetOpponentArmSprite ("normal_asian");
				armRight.sprite = inst.GetOpponentArmSprite ("normal_asian");
				break;
			case 2:
				armLeft.sprite = inst.GetOpponentArmSprite ("normal_african");
				armRight.sprite = inst.GetOpponentArmSprite ("normal_african");
				break;
			case 3:
				armLeft.sprite = inst.GetOpponentArmSprite ("normal_latino");
				armRight.sprite = inst.GetOpponentArmSprite ("normal_latino");
				break;
			case 4:
				armLeft.sprite = inst.GetOpponentArmSprite ("normal_white");
				armRight.sprite = inst.GetOpponentArmSprite ("normal_white");
				break;
			case 5:
				armLeft.sprite = inst.GetOpponentArmSprite ("normal_black");
				armRight.sprite = inst.GetOpponentArmSprite ("normal_black");
				break;
			}
		}
	}

	void SetUpJumping ()
	{
		// Otherwise a DisableJump still pending from the object's previous activation could end a
		// fresh jump early.
		CancelInvoke ("DisableJump");

		animator.ResetTrigger ("Jump");
		animator.ResetTrigger ("JumpAway");
		animator.SetTrigger ("Run");
		isJumping = false;
		isJumpingAway = false;
		isJumper = false;
		jumpFinished = false;

		// rand runs from 0 to 99. Big opponents jump when it is 26 or more (74 in 100), normal
		// ones when it is 67 or more (33 in 100).
		int rand = Random.Range (0, 100);
		if (isBig && rand > 25) {
			isJumper = true;
		}
		if (!isBig && rand > 66) {
			isJumper = true;
		}

		spiderSense.emissionRate = 0f;
	}

	void Update ()
	{
		if (player) {
			Jumping ();
			Running ();
		} else {
			AssignPlayer ();
		}
	}

	void AssignPlayer ()
	{
		player = GameController.GetInstance ().GetPlayer ().transform;
	}

	void Jumping ()
	{
		if (isJumping) {
			jumpingTime += Time.deltaTime;

			// Fallback end after 1 s; the Invoke in Jump or JumpAway normally ends the jump
			// sooner.
			if (jumpingTime >= 1f) {
				DisableJump ();
			} else if (jumpingTime >= jumpDelay) {

				if(isBig) {
					jumpSpeedMultiplier = 2.5f;
				} else {
					jumpSpeedMultiplier = 1.5f;
				}

				// Leaping away overrides size and moves at half run speed.
				if (isJumpingAway) {
					jumpSpeedMultiplier = 0.5f;
				}

				transform.Translate (Vector3.down * speed * jumpSpeedMultiplier * Time.deltaTime);
			}
		}
	}

	void Running ()
	{
		if (!isJumping && !jumpFinished && GameController.isGameStarted) {
			float distance = Vector3.Distance (transform.position, player.transform.position);

			// Outside runDistance the opponent stays put with its animation frozen until the
			// player comes near.
			if (distance < runDistance) {

				transform.Translate (Vector3.down * speed * Time.deltaTime);
				animator.speed = 1;
			} else {
				animator.speed = 0;
			}
		}
	}

	void FixedUpdate ()
	{
		if(player) {
			RotateOpponent ();
		}
	}

	void RotateOpponent ()
	{
		if (!isJumping && !jumpFinished) {
			// Adding 90 degrees makes local down point at the player: a player straight above
			// gives atan2 = 90, so the angle is 180.
			float angle = Mathf.Atan2 (player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg + 90f;
			transform.eulerAngles = new Vector3 (0, 0, angle);
		}
	}

	void Jump ()
	{
		isJumping = true;
		jumpingTime = 0f;

		float heightOffset = 0f;

		if (isBig) {
			heightOffset = 0f;
		}

		float angle = Mathf.Atan2 ((player.transform.position.y + heightOffset) - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg + 90f;
		transform.eulerAngles = new Vector3 (0, 0, angle);

		animator.SetTrigger ("Jump");

		if (isBig) {
			Invoke ("DisableJump", .45f);
		} else {
			Invoke ("DisableJump", .5f);
		}
	}

	void DisableJump ()
	{
		isJumping = false;
		isJumpingAway = false;
		isJumper = false;
		// jumpFinished stops Running and RotateOpponent for the rest of this activation; only
		// OnEnable clears it.
		jumpFinished = true;
	}

	void JumpAway ()
	{
		isJumping = true;
		isJumpingAway = true;
		jumpingTime = 0f;

		float angle;

		// Rotating local down by 110 degrees gives the direction (0.94, 0.34), so an opponent
		// right of the player moves right and slightly up; -110 mirrors this to the left.
		if (transform.position.x > player.transform.position.x)
			angle = 110f;
		else
			angle = -110f;

		transform.eulerAngles = new Vector3 (0, 0, angle);

		animator.SetTrigger ("JumpAway");
		Invoke ("DisableJump", .8f);
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// DisableJump clears isJumper, so each opponent lunges at most once per activation.
		if (isJumper && !isJumping && other.tag == "Player") {
			Jump ();
		}
	}

	void OnCollisionEnter2D (Collision2D col)

	{
		if (col.gameObject.tag == "Fight") {
			// Touching the fight cloud returns the opponent to the pool.
			gameObject.SetActive (false);
		}
        
		if (col.gameObject.tag == "SkillCollider") {
			AudioManager.GetInstance ().PlayCollisionSkill ();  

			// Particles appear at the first contact point, using the prefab held by the player's
			// PlayerController.
			Vector3 contactPoint = col.contacts [0].point;  
			Instantiate (player.GetComponent<PlayerController> ().collisionParticlePrefab, contactPoint, Quaternion.identity);

			JumpAway ();  
		}
	}
}
