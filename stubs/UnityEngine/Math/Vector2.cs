// Stand-in for UnityEngine.Vector2 (the Unity engine is not here): a 2D point or direction with the
// arithmetic the scripts use; it widens to a Vector3 with z 0 and narrows from one by dropping z.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { (this.x, this.y) = (x, y); }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 one { get { return new Vector2 (1, 1); } }

		public float magnitude { get { return Mathf.Sqrt (x * x + y * y); } }

		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 v, float k) { return new Vector2 (v.x * k, v.y * k); }
		public static Vector2 operator / (Vector2 v, float k) { return new Vector2 (v.x / k, v.y / k); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}
}
