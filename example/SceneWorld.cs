// Scene 1 "01_StandardGame", the gameplay half: camera, game controller, slow motion, player spawner, starting
// loop, the six field sections and their spawner, the opponent pool and spawner, the fight cloud; and the
// prefabs it uses: the player "Players/Team0" and "RetryDummies" (both loaded by the scripts), the opponents
// (one normal and one big per wave colour) and the collision particle.
//
// A field section is FieldSpawner.FIELD_LENGTH = 64.8 long (120 yards) with its origin at its bottom edge:
// bottom end zone 0..5.4 (TriggerSetFieldAsCurrent), playing field 5.4..59.4 (opponents' spawn area 7..57),
// spawn trigger at 48 (the next section appears before the camera sees past this one, and before this
// section's touchdown raises the score), top end zone 59.4..64.8 (score trigger and OpponentDisabler). The
// first section is placed 35.5 below the starting loop's top border, so the player, spawned at the loop's
// origin, starts near midfield (29..35 up, where GameController.Retry puts him back with score 0: +33).
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// OpponentSpawner.ChooseColor skips colour 0 on "Field5Blue", 1 on "Field4Brown", 3 on "Field4Brown" and "Field1Yellow".
	static readonly string[] WorldOpponentColors = { "Blue", "Brown", "Red", "Gold", "White" };
	static readonly string[] WorldFieldNames = { "Field1Yellow", "Field2Green", "Field3Grey", "Field4Brown", "Field5Blue", "Field6Purple" };

	static GameObject[] worldNormalOpponents, worldBigOpponents;

	static void RegisterWorldPrefabs ()
	{
		GameObject particle = Prefab ("Effects/CollisionParticle", () => WorldParticles ("CollisionParticle", null, 20f).gameObject.Add<CollisionParticle> ().gameObject);
		Prefab ("Players/Team0", () => WorldPlayer (particle));
		Prefab ("RetryDummies", () => WorldDummies ("RetryDummies", null));
		worldNormalOpponents = new GameObject[WorldOpponentColors.Length];
		worldBigOpponents = new GameObject[WorldOpponentColors.Length];
		for (int i = 0; i < WorldOpponentColors.Length; i++) {
			string color = WorldOpponentColors[i];
			worldNormalOpponents[i] = Prefab ("Opponents/Normal" + color, () => WorldOpponent ("Opponent" + color, color, false));
			worldBigOpponents[i] = Prefab ("Opponents/Big" + color, () => WorldOpponent ("OpponentBig" + color, color, true));
		}
	}

	static void StandardGameWorld ()
	{
		GameObject cam = Kit.Go ("Main Camera", null, "MainCamera").At (0, 3, -10);
		cam.Add<Camera> (c => c.orthographicSize = 8f);
		cam.Add<AudioListener> ();
		cam.Add<Animator> (a => a.currentState = "CameraIdle");
		cam.Add<CameraAnimation> ();
		cam.Add<CameraFollow> (c => { c.followSpeedX = 5f; c.followSpeedY = 0.4f; c.horizontalLockDistance = 2.28f; c.playerDist = 3f; c.idleSpeed = 5f; });
		WorldArt ("SlowMoFader", cam.transform, "slowmo_fader", 0, 0, 1).color = new Color (0, 0, 0, 0);
		// Opponents left below the screen return to the pool.
		WorldTrigger ("OpponentRemover", cam.transform, 0, -11, 16, 2).Add<TriggerDisableOpponent> ();

		Kit.Go ("GameController").Add<GameController> ();
		Kit.Go ("SlowMoController").Add<SlowMoController> (s => s.masterMixer = Mixer ());
		Kit.Go ("PlayerSpawner").Add<PlayerSpawner> (s => s.spawnPosition = Vector3.zero);

		// Three fragments 5.9 apart loop over 17.7 units (StartingLoop wraps them from -14.4 up by 17.7).
		GameObject loop = Kit.Go ("StartingLoop");
		GameObject[] fragments = new GameObject[3];
		for (int i = 0; i < fragments.Length; i++) fragments[i] = WorldArt ("Fragment" + i, loop.transform, "starting_loop", 0, -8.5f + 5.9f * i).gameObject;
		loop.Add<StartingLoop> (s => s.fragments = fragments);
		WorldDummies ("Dummies", loop.transform);

		GameObject holder = Kit.Go ("Fields");
		FieldSpawner spawner = Kit.Go ("FieldSpawner").Add<FieldSpawner> ();
		GameObject[] sections = new GameObject[WorldFieldNames.Length];
		for (int i = 0; i < sections.Length; i++) sections[i] = WorldSection (WorldFieldNames[i], holder.transform, spawner);
		spawner.fieldsHolderParent = holder;
		spawner.startingLoop = loop.GetComponent<StartingLoop> ();
		spawner.fieldObjects = sections;
		// [SerializeField] currentField: the first section until SpawnFirstField sets it.
		typeof (FieldSpawner).GetField ("currentField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (spawner, sections[0].GetComponent<Field> ());

		// The pools are static and the pooler keeps itself across loads, so the pool's parent is kept too.
		GameObject opponents = Kit.Go ("Opponents");
		opponents.Add<DontDestroy> ();
		Kit.Go ("OpponentPooler").Add<OpponentPooler> (p => {
			p.opponentsParent = opponents.transform;
			p.normalOpponentTypes = worldNormalOpponents;
			p.bigOpponentTypes = worldBigOpponents;
			p.pooledAmount = 20;
		});
		Kit.Go ("OpponentSpawner").Add<OpponentSpawner> ();

		// The fight cloud waits out of sight; on a tackle GameController moves it onto the player, where it removes opponents it touches.
		GameObject fight = Kit.Go ("Fight", null, "Fight").At (0, -50);
		fight.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite ("fight_cloud"));
		fight.Add<Animator> (a => a.currentState = "Fight");
		fight.Add<CircleCollider2D> (c => c.radius = 1.2f);
		WorldParticles ("FightDust", fight.transform, 30f);
	}

	// ---- prefabs ----

	static GameObject WorldPlayer (GameObject collisionParticle)
	{
		GameObject root = Kit.Go ("Player", null, "Player");
		Transform t = root.transform;
		SpriteRenderer legl = WorldArt ("LegL", t, "leg", -0.15f, -0.2f), legr = WorldArt ("LegR", t, "leg", 0.15f, -0.2f);
		SpriteRenderer body = WorldArt ("Body", t, "body"), arml = WorldArt ("ArmL", t, "arm", -0.35f, 0.05f), armr = WorldArt ("ArmR", t, "arm", 0.35f, 0.05f);
		SpriteRenderer head = WorldArt ("Head", t, "head", 0, 0.1f);
		SpriteRenderer circle = WorldArt ("Circle", t, "slowmo_circle");
		circle.enabled = false;
		// The player's child colliders are bodies of their own (kinematic), as in Unity: their contacts are theirs, not the
		// PlayerController's (a skill zone or push trigger touching an opponent is no tackle), and an opponent hit by the
		// skill collider sees a "SkillCollider" object.
		GameObject skill = Kit.Go ("SkillCollider", t, "SkillCollider");
		CircleCollider2D skillCollider = WorldBody (skill).Add<CircleCollider2D> (c => { c.radius = 0.8f; c.enabled = false; });
		// In slow motion an opponent's X shows where it overlaps a zone (OpponentTargeted: OverlapCircle on layer 8): the dash's path.
		GameObject zones = Kit.Go ("SkillZones", t, null, false);
		GameObject zone = WorldArt ("SkillZoneDash", zones.transform, "skill_zone", 0, 2.75f).gameObject;
		zone.layer = 8;
		WorldBody (zone).Add<BoxCollider2D> (c => { c.isTrigger = true; c.size = new Vector2 (1.6f, 5.5f); });
		GameObject triggers = Kit.Go ("AnimTriggers", t);
		WorldBody (WorldTrigger ("TriggerPushLeft", triggers.transform, -0.9f, 0.3f, 0.6f, 0.6f)).Add<PlayerTriggerPushLeft> ();
		WorldBody (WorldTrigger ("TriggerPushRight", triggers.transform, 0.9f, 0.3f, 0.6f, 0.6f)).Add<PlayerTriggerPushRight> ();
		WorldBody (WorldTrigger ("TriggerSpinLeft", triggers.transform, -0.65f, -0.3f, 0.5f, 0.5f)).Add<PlayerTriggerSpinLeft> ();
		WorldBody (WorldTrigger ("TriggerSpinRight", triggers.transform, 0.65f, -0.3f, 0.5f, 0.5f)).Add<PlayerTriggerSpinRight> ();
		WorldBody (root).Add<CircleCollider2D> (c => { c.isTrigger = true; c.radius = 0.35f; });
		root.Add<Animator> (a => a.currentState = "PlayerRun");
		root.Add<PlayerController> (p => {
			p.idleSpeed = 5f;
			p.speed = 10f;
			p.touchDistance = 1.5f;
			p.renderers = new[] { legl, legr, body, arml, armr, head };
			p.skillCollider = skillCollider;
			p.collisionParticlePrefab = collisionParticle;
			p.skillZones = zones;
			p.srCircle = circle;
			p.animTriggers = triggers;
		});
		root.Add<PlayerSkin> (s => { s.body = body; s.head = head; s.arml = arml; s.armr = armr; s.legl = legl; s.legr = legr; });
		return root;
	}

	static GameObject WorldOpponent (string name, string color, bool big)
	{
		GameObject root = Kit.Go (name, null, "Opponent");
		Transform t = root.transform;
		float size = big ? 1.3f : 1f;
		WorldArt ("Body", t, "opponent_" + (big ? "big_" : "normal_") + color.ToLowerInvariant ());
		SpriteRenderer left = WorldArt ("ArmLeft", t, "opponent_arm", -0.4f * size, -0.1f), right = WorldArt ("ArmRight", t, "opponent_arm", 0.4f * size, -0.1f);
		ParticleSystem sense = WorldParticles ("SpiderSense", t, 0f);
		// The lunge range: the player entering it makes a jumper jump at him (a collider of the opponent's body, no body of its own).
		WorldTrigger ("JumpTrigger", t, 0, -1.2f * size, 2.4f * size, 2.4f * size);
		GameObject x = WorldArt ("XMark", t, "x_mark_0", 0, 0.2f).gameObject;
		x.GetComponent<SpriteRenderer> ().enabled = false;
		x.Add<OpponentTargeted> (o => o.xSprites = Kit.Sprites ("x_mark_", 3));
		root.Add<Rigidbody2D> (r => r.gravityScale = 0);
		root.Add<CircleCollider2D> (c => c.radius = 0.4f * size);
		root.Add<Animator> (a => a.currentState = "OpponentRun");
		root.Add<OpponentController> (o => {
			o.speed = big ? 2.5f : 3.5f;
			o.runDistance = 18f;
			o.isBig = big;
			o.armLeft = left;
			o.armRight = right;
			o.spiderSense = sense;
		});
		return root;
	}

	/// <summary>The coach and the photographer who face the player; the photographer flashes when he runs into him.</summary>
	static GameObject WorldDummies (string name, Transform parent)
	{
		GameObject root = Kit.Go (name, parent);
		WorldArt ("DummyCouch", root.transform, "dummy_couch", -2.2f, 1.5f).gameObject.Add<DummyCouch> ();
		GameObject photo = WorldArt ("DummyPhoto", root.transform, "dummy_photo", 0.8f, 3f).gameObject;
		photo.Add<CircleCollider2D> (c => { c.isTrigger = true; c.radius = 0.6f; });
		GameObject flash = WorldArt ("Flash", photo.transform, "photo_flash", 0, -0.4f).gameObject;
		photo.Add<DummyPhoto> (d => d.flash = flash);
		return root;
	}

	// ---- scene parts ----

	static GameObject WorldSection (string name, Transform parent, FieldSpawner spawner)
	{
		GameObject f = Kit.Go (name, parent, null, false);
		Transform t = f.transform;
		f.Add<SpriteRenderer> (r => r.sprite = Kit.Sprite (name));
		Transform topLeft = Kit.Go ("SpawnTopLeft", t).At (-3.6f, 57f).transform, bottomRight = Kit.Go ("SpawnBottomRight", t).At (3.6f, 7f).transform;
		SpriteRenderer lines = WorldArt ("SlowMoLines", t, "slowmo_lines", 0, 32.4f);
		lines.enabled = false;
		f.Add<Field> (c => { c.spawnTopLeft = topLeft; c.spawnBottomRight = bottomRight; c.slowMoLines = lines; });
		WorldTrigger ("TriggerSetFieldAsCurrent", t, 0, 2.7f, 12, 5.4f).Add<TriggerSetFieldAsCurrent> ();
		WorldTrigger ("TriggerSpawnNextField", t, 0, 48, 12, 1).Add<TriggerSpawnNextField> (c => c.fieldSpawner = spawner);
		WorldTrigger ("ScoreTrigger", t, 0, 62.1f, 12, 5.4f, "ScoreTrigger");
		WorldTrigger ("OpponentDisabler", t, 0, 62.1f, 12, 5.4f).Add<OpponentDisabler> ();
		return f;
	}

	// ---- helpers ----

	static SpriteRenderer WorldArt (string name, Transform parent, string sprite, float x = 0, float y = 0, float z = 0)
	{
		return Kit.Go (name, parent).At (x, y, z).Add<SpriteRenderer> (r => r.sprite = Kit.Sprite (sprite));
	}

	/// <summary>A kinematic body, moved by the scripts, not by physics.</summary>
	static GameObject WorldBody (GameObject go)
	{
		go.Add<Rigidbody2D> (r => { r.isKinematic = true; r.gravityScale = 0; });
		return go;
	}

	/// <summary>An object with a trigger box of that size at (x, y).</summary>
	static GameObject WorldTrigger (string name, Transform parent, float x, float y, float width, float height, string tag = null)
	{
		GameObject go = Kit.Go (name, parent, tag).At (x, y);
		go.Add<BoxCollider2D> (c => { c.isTrigger = true; c.size = new Vector2 (width, height); });
		return go;
	}

	/// <summary>A particle effect with its renderer, drawn behind in slow motion (ParticlesOrderSlowMo).</summary>
	static ParticleSystem WorldParticles (string name, Transform parent, float rate)
	{
		GameObject go = Kit.Go (name, parent);
		ParticleSystem ps = go.Add<ParticleSystem> (p => p.emissionRate = rate);
		go.Add<Renderer> (r => r.sortingLayerName = "Foreground");
		go.Add<ParticlesOrderSlowMo> ();
		return ps;
	}
}
