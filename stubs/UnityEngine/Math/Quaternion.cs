// Stand-in for UnityEngine.Quaternion (the Unity engine is not here): a rotation kept as a unit
// quaternion (x, y, z: the axis times the sine of half the angle; w: its cosine). Euler angles are
// degrees, turned about z, then x, then y; eulerAngles gives them back, each from 0 to 360.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;

		Quaternion (float x, float y, float z, float w) { (this.x, this.y, this.z, this.w) = (x, y, z, w); }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float length = axis.magnitude;
			if (length == 0) return identity;
			double half = angle * Math.PI / 360;
			Vector3 v = axis * ((float)Math.Sin (half) / length);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				// From the rotation's matrix: its middle row ends in -sin(about x); the entries beside
				// give the turns about y and z, unless x is a quarter turn, where y takes the whole turn.
				double qx = x, qy = y, qz = z, qw = w;
				double sinX = 2 * (qw * qx - qy * qz), ax, ay, az = 0;
				if (Math.Abs (sinX) < 0.999999) {
					ax = Math.Asin (sinX);
					ay = Math.Atan2 (2 * (qx * qz + qw * qy), 1 - 2 * (qx * qx + qy * qy));
					az = Math.Atan2 (2 * (qx * qy + qw * qz), 1 - 2 * (qx * qx + qz * qz));
				} else {
					ax = Math.Sign (sinX) * Math.PI / 2;
					ay = Math.Atan2 (2 * (qw * qy - qx * qz), 1 - 2 * (qy * qy + qz * qz));
				}
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (double radians) { return Mathf.Repeat ((float)(radians * (180 / Math.PI)), 360); }

		/// <summary>The opposite turn (the quaternion is of unit length).</summary>
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		/// <summary>Turning by b, then by a.</summary>
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			Vector3 u = new Vector3 (a.x, a.y, a.z), v = new Vector3 (b.x, b.y, b.z);
			Vector3 axis = v * a.w + u * b.w + Cross (u, v);
			return new Quaternion (axis.x, axis.y, axis.z, a.w * b.w - (u.x * v.x + u.y * v.y + u.z * v.z));
		}

		/// <summary>The point turned: p + w t + u × t, with u the axis part and t = 2 u × p.</summary>
		public static Vector3 operator * (Quaternion q, Vector3 p)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Cross (u, p) * 2;
			return p + t * q.w + Cross (u, t);
		}
	}
}
