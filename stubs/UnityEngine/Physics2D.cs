// Stand-in for Unity's 2D physics (the Unity engine is not here): circle and axis-aligned box colliders,
// Rigidbody2D moved by its velocity, and the trigger and collision messages of overlapping pairs. No solver.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Vector2 Center { get { return transform.position; } }

		internal bool Active { get { return enabledFlag && !destroyed && gameObject.live && gameObject.activeInHierarchy; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float WorldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max (Mathf.Abs (s.x), Mathf.Abs (s.y));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Vector2 HalfSize {
			get {
				Vector3 s = transform.lossyScale;
				return new Vector2 (Mathf.Abs (size.x * s.x) / 2, Mathf.Abs (size.y * s.y) / 2);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public bool isKinematic;

		public void AddForce (Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }

		public void AddTorque (float torque) { angularVelocity += torque / mass * Time.fixedDeltaTime * Mathf.Rad2Deg; }
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0, -9.81f);

		static HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>> ();

		static List<Collider2D> Colliders ()
		{
			List<Collider2D> list = new List<Collider2D> ();
			foreach (GameObject go in Engine.SceneObjects ())
				if (go.activeInHierarchy && go.live)
					foreach (Collider2D c in go.GetComponents<Collider2D> ()) if (c.Active) list.Add (c);
			return list;
		}

		static bool CircleOverlaps (Vector2 center, float radius, Collider2D other)
		{
			Vector2 c = other.Center;
			if (other is CircleCollider2D circle) return (center - c).magnitude <= radius + circle.WorldRadius;
			Vector2 h = ((BoxCollider2D)other).HalfSize;
			Vector2 nearest = new Vector2 (Mathf.Clamp (center.x, c.x - h.x, c.x + h.x), Mathf.Clamp (center.y, c.y - h.y, c.y + h.y));
			return (center - nearest).magnitude <= radius;
		}

		static bool Overlap (Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D circle) return CircleOverlaps (a.Center, circle.WorldRadius, b);
			if (b is CircleCollider2D) return Overlap (b, a);
			Vector2 ca = a.Center, cb = b.Center, ha = ((BoxCollider2D)a).HalfSize, hb = ((BoxCollider2D)b).HalfSize;
			return Mathf.Abs (ca.x - cb.x) <= ha.x + hb.x && Mathf.Abs (ca.y - cb.y) <= ha.y + hb.y;
		}

		/// <summary>One physics step: bodies move by their velocity, then overlapping pairs get their messages.</summary>
		internal static void Simulate (float step)
		{
			foreach (GameObject go in Engine.SceneObjects ()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D> ();
				// Kinematic bodies are skipped outright here, unlike Unity, where a kinematic body
				// still moves by its velocity and only ignores gravity and forces.
				if (body == null || !go.activeInHierarchy || body.isKinematic) continue;
				body.velocity += gravity * body.gravityScale * step;
				go.transform.position += (Vector3)(body.velocity * step);
				go.transform.rotation = Quaternion.Euler (0, 0, go.transform.eulerAngles.z + body.angularVelocity * step);
			}
			List<Collider2D> all = Colliders ();
			var now = new HashSet<KeyValuePair<Collider2D, Collider2D>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all[i], b = all[j];
					// Any two active colliders can pair here, even with no Rigidbody2D on either,
					// unlike Unity, which needs a body on at least one of them.
					if (a.transform.root == b.transform.root || !Overlap (a, b)) continue;
					var pair = new KeyValuePair<Collider2D, Collider2D> (a, b);
					now.Add (pair);
					bool trigger = a.isTrigger || b.isTrigger;
					if (!touching.Contains (pair)) {
						if (trigger) {
							Deliver (a, "OnTriggerEnter2D", b);
							Deliver (b, "OnTriggerEnter2D", a);
						} else {
							ContactPoint2D[] contacts = { new ContactPoint2D { point = (a.Center + b.Center) / 2 } };
							Deliver (a, "OnCollisionEnter2D", new Collision2D { gameObject = Body (b), contacts = contacts });
							Deliver (b, "OnCollisionEnter2D", new Collision2D { gameObject = Body (a), contacts = contacts });
						}
					} else if (trigger) {
						Deliver (a, "OnTriggerStay2D", b);
						Deliver (b, "OnTriggerStay2D", a);
					}
				}
			// Pairs that stop overlapping are just dropped, so no Exit messages and no
			// OnCollisionStay2D are ever sent, unlike Unity.
			touching = now;
		}

		/// <summary>The object a collider reports to: its attached body's, else its own.</summary>
		static GameObject Body (Collider2D c)
		{
			Rigidbody2D body = c.GetComponentInParent<Rigidbody2D> ();
			return body == null ? c.gameObject : body.gameObject;
		}

		/// <summary>Sends the message to the collider's object and, as Unity does, to its body's object.</summary>
		static void Deliver (Collider2D c, string message, object value)
		{
			GameObject body = Body (c);
			DeliverTo (c.gameObject, message, value);
			if (body != c.gameObject) DeliverTo (body, message, value);
		}

		static void DeliverTo (GameObject go, string message, object value)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && mb.enabledFlag && !mb.destroyed) Engine.Call (mb, message, value);
		}

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Colliders ())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && CircleOverlaps (point, radius, c)) return c;
			return null;
		}
	}
}
