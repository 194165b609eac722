// Stand-in for UnityEngine.Vector3 (the Unity engine is not here): a point or direction with the
// arithmetic the scripts use; a Debug.Log of one prints "(x, y, z)".
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { (this.x, this.y, this.z) = (x, y, z); }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		/// <summary>Each axis of a times the same axis of b.</summary>
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		/// <summary>From a (t 0) to b (t 1), t kept in 0..1.</summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 v, float k) { return new Vector3 (v.x * k, v.y * k, v.z * k); }
		public static Vector3 operator / (Vector3 v, float k) { return new Vector3 (v.x / k, v.y / k, v.z / k); }

		public override bool Equals (object other) { return other is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode () { return HashCode.Combine (x, y, z); }

		public override string ToString () { return FormattableString.Invariant ($"({x}, {y}, {z})"); }
	}
}
