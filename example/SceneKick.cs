// Scene 2 "02_ChallangeKick", the kick mini-game, and the kick field prefabs "Fields/Field0".."Field5" that
// ChallangeKickField loads. Seen from behind the kicker: the ball flies up the screen toward the goal posts.
// The ball lies on the grass, so its Rigidbody2D has no gravity (gravityScale 0); the controller's kick gives
// it velocity (200 × (1 - aim) sideways, 1000 × power up) / mass × 0.02 = (±4 × (1 - aim), 20 × power), so
// the goal (2 × 1 trigger, 12 above the ball, ball radius 0.3) is reached within the 2 s only with power
// above 0.28, and is hit only when (1 - aim) / power stays under about 0.58: full bars score, a low aim misses.
// (No drag here: a slower straight kick still enters after the game is over, and Success counts it.)
// The sounds come from AudioManager, a DontDestroyOnLoad object of scene 1 (scene 2 is opened from its menu).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void ChallangeKick ()
	{
		Kit.Go ("Main Camera", null, "MainCamera").At (0, 0, -10).Add<Camera> (c => c.orthographicSize = 10);
		Kit.Go ("ChallangeKickField").Add<ChallangeKickField> ();
		GameObject goal = Kit.Go ("Goal", null, "Goal").At (0, 6);
		goal.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite ("GoalPosts"));
		goal.Add<BoxCollider2D> (c => { c.size = new Vector2 (2, 1); c.isTrigger = true; });
		Animator kicker = Kit.Go ("Kicker").At (-0.8f, -7.2f).Add<Animator> (a => a.currentState = "Idle");
		kicker.gameObject.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite ("Kicker"));
		Animator holder = Kit.Go ("BallHolder").At (0.8f, -6).Add<Animator> (a => a.currentState = "Idle");
		holder.gameObject.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite ("BallHolder"));
		GameObject ball = Kit.Go ("Ball").At (0, -6);
		ball.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite ("Ball"));
		ball.Add<CircleCollider2D> (c => c.radius = 0.3f);
		ball.Add<Rigidbody2D> (b => b.gravityScale = 0);
		ball.Add<ChallangeKickBall> ();

		Transform canvas = Kit.UI ("Canvas", null).transform;
		canvas.gameObject.Add<UIChallange> ();
		Transform hud = Kit.UI ("KickHUD", canvas).transform;
		hud.gameObject.Add<UIChallangeKick> ();
		Button action = Kit.Press ("ActionButton", hud);
		Text info = Kit.Label ("InfoText", hud);
		Text score = Kit.Label ("ScoreText", hud, "0");
		Image power = Kit.Picture ("PowerBar", Kit.Picture ("PowerBarFrame", hud, "BarFrame").transform, "PowerBar");
		Image aim = Kit.Picture ("AimBar", Kit.Picture ("AimBarFrame", hud, "BarFrame").transform, "AimBar");
		Button menu = Kit.Press ("MenuButton", hud);
		menu.gameObject.Add<ButtonClickSFX> ();

		ChallangeKickController controller = Kit.Go ("ChallangeKickController").Add<ChallangeKickController> (c => {
			c.infoText = info; c.scoreText = score; c.powerBar = power; c.aimBar = aim; c.ball = ball;
			c.playerAnimator = kicker; c.ballHolderAnimator = holder;
		});
		action.onClick.AddListener (controller.ActionButton);
		menu.onClick.AddListener (controller.BackToMainMenu);
	}

	/// <summary>The kick field sections: a background sprite each, nothing else (ChallangeKickField only places them).</summary>
	static void RegisterKickPrefabs ()
	{
		for (int i = 0; i < 6; i++) {
			string name = "Field" + i;
			Prefab ("Fields/" + name, () => {
				GameObject field = Kit.Go (name);
				field.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite (name));
				return field;
			});
		}
	}
}
