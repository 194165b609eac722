/*
 * Runs a kick mini-game as a button-driven state machine. State 0 sweeps the power bar, 1 sweeps
 * the aim bar, and 3 awaits the result; 2 is passed through within one press. The second press
 * launches the ball with forces taken from both bar fills. The ball's goal trigger calls Success;
 * otherwise Update calls Fail two seconds after the kick. After a success the next press resets
 * with faster bars, and after game over it reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallangeKickController : MonoBehaviour {

	private float powerBarSpeed = 1;
	private float aimBarSpeed = 2;

	private bool stopAimBar = true;
	private bool powerBarAscending = true;
	private bool aimBarAscending = true;

	public Text infoText;
	public Text scoreText;
	public Image powerBar;
	public Image aimBar;
	public GameObject ball;
	public Animator playerAnimator;
	public Animator ballHolderAnimator;

	private float kickTimer = 1;
	private float kickFailThreshold = 2;
	private int score;

	private int state;
	private Rigidbody2D ballRB;
	private Vector3 ballSpawnPosition;

	private bool stopPowerBar;
	private bool kicked;
	private bool gameOver;

	//-----------------------

	void Start ()
	{
		ballRB = ball.GetComponent<Rigidbody2D>();
		ballSpawnPosition = ball.transform.position;

		SetUpPlayers ();
		SetUpBall ();
		SetInfoText ();
	}


	void SetUpBars()
	{
		// Speeds grow cumulatively: starting from 1, a reset at score 1 gives 1.3, then a reset at
		// score 2 gives 1.9.
		powerBarSpeed += score * 0.3f;
		aimBarSpeed += score * 0.3f;

		powerBar.fillAmount = Random.Range(0f, 1f);
		aimBar.fillAmount = Random.Range(0f, 1f);
		stopPowerBar = false;
		stopAimBar = true;
		powerBarAscending = RandomBool();
		aimBarAscending = RandomBool();
	}

	void SetUpPlayers()
	{
		playerAnimator.SetTrigger ("Idle");
		ballHolderAnimator.SetTrigger ("Idle");
	}

	void SetUpBall()
	{
		ball.transform.position = ballSpawnPosition;
		ball.transform.rotation = Quaternion.identity;
		ballRB.velocity = Vector2.zero;
		ballRB.angularVelocity = 0;
	}

	void SetInfoText()
	{
		// State 3 falls through to the result text, chosen by gameOver.
		if(state == 0)
		{
			infoText.text = "POWER";
		}
		else if(state == 1)
		{
			infoText.text = "AIM";
		}
		else if(state == 2)
		{
			infoText.text = "GO!";
		}
		else if(gameOver)
		{
			infoText.text = "GAME OVER";
		}
		else
		{
			infoText.text = "GOOD JOB! \nSCORE: " + score;
		}
	}

	void Update ()
	{
		UpdatePowerBar ();
		UpdateAimBar ();

		if (kicked) 
		{
			// Counts only while the ball is in flight; Success clears kicked first, so Fail fires
			// only if no goal comes within kickFailThreshold seconds.
			kickTimer += Time.deltaTime;

			if (kickTimer >= kickFailThreshold) 
			{
				Fail ();
			}
		}
	}

	public void ActionButton()
	{
		if(gameOver)
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			Debug.Log("state = " + state);
			switch (state) 
			{
			case 0:
				StopPowerBar ();
				state++;
				SetInfoText ();
				break;

			case 1:
				StopAimBar ();
				state++;
				SetInfoText ();
				Kick ();
				state++;
				break;

			case 2:
				break;

			case 3:
				// Presses during flight are ignored, so the ball cannot be reset mid-kick.
				if(!kicked)
				{
					ResetChallange ();
				}
				break;

			default:
				Debug.Log ("Wrong state");
				break;
			}
		}
	}

	void ResetChallange()
	{
		state = 0;

		SetUpBars ();
		SetUpPlayers ();
		SetUpBall ();

		SetInfoText ();
	}

	void StopPowerBar()
	{
		stopPowerBar = true;
		stopAimBar = false;
	}

	void StopAimBar()
	{
		stopAimBar = true;
	}

	void Kick()
	{
		kickTimer = 0;
		kicked = true;


		infoText.text = string.Empty;
		playerAnimator.SetTrigger ("Kick");
		ballHolderAnimator.SetTrigger ("Kick");

		bool rndDirection = RandomBool ();
		float horizontalForce;
		// A power fill of 0.8 gives 800 upward; an aim fill of 0.25 gives 150 sideways, so a full
		// aim bar kicks straight up and an empty one angles most.
		float verticalForce = (100 * powerBar.fillAmount) * 10;

		if (rndDirection) 
		{
			horizontalForce = ((1 - aimBar.fillAmount) * 100) * 2;		// TO THE RIGHT
			// Integer Range excludes the upper bound, so torque is 20 to 49 here and -50 to -21 on
			// the left.
			ballRB.AddTorque(Random.Range(20, 50));
		} 
		else 
		{
			horizontalForce = ((1 - aimBar.fillAmount) * (-1) * 100) * 2;	// TO THE LEFT
			ballRB.AddTorque(Random.Range(-50, -20));
		}

		ballRB.AddForce (new Vector2 (horizontalForce, verticalForce));

	}

	void UpdatePowerBar()
	{
		if(!stopPowerBar)
		{
			// fillAmount is clamped to 0..1, so reaching an end reverses the sweep on the next
			// frame.
			if(powerBar.fillAmount >= 1)
			{
				powerBarAscending = false;
			}
			else if (powerBar.fillAmount <= 0)
			{
				powerBarAscending = true;
			}

			if(powerBarAscending)
			{
				powerBar.fillAmount += powerBarSpeed * Time.deltaTime;
			}
			else
			{
				powerBar.fillAmount -= powerBarSpeed * Time.deltaTime;
			}
		}

	}

	void UpdateAimBar()
	{
		if(!stopAimBar)
		{
			if(aimBar.fillAmount >= 1)
			{
				aimBarAscending = false;
			}
			else if (aimBar.fillAmount <= 0)
			{
				aimBarAscending = true;
			}

			if(aimBarAscending)
			{
				aimBar.fillAmount += aimBarSpeed * Time.deltaTime;
			}
			else
			{
				aimBar.fillAmount -= aimBarSpeed * Time.deltaTime;
			}
		}
	}

	public void Success()
	{
		kicked = false;
		score++;
		scoreText.text = score.ToString ();
		SetInfoText ();
		AudioManager.GetInstance().PlayTouchdown();
	}

	void Fail()
	{
		kicked = false;
		gameOver = true;
		SetInfoText ();
		AudioManager.GetInstance().PlayGameOver();
	}

	bool RandomBool()
	{
		return Random.value > 0.5f;
	}

	public void BackToMainMenu()
	{
		Application.LoadLevel(0);
	}
}
