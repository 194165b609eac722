// Stand-in for UnityEngine.Mathf (the Unity engine is not here): the float helpers the scripts call, on
// top of System.Math.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Mathf
	{
		/// <summary>Degrees in one radian.</summary>
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs (float f) { return Math.Abs (f); }

		/// <summary>The smallest of the values.</summary>
		public static float Min (params float[] values) { return values.Min (); }

		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static int Max (int a, int b) { return Math.Max (a, b); }

		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }

		/// <summary>From a (t 0) to b (t 1), t kept in 0..1.</summary>
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }

		/// <summary>t wrapped into 0..length, e.g. an angle into 0..360.</summary>
		public static float Repeat (float t, float length)
		{
			float rest = t % length;
			return rest < 0 ? rest + length : rest;
		}

		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }

		/// <summary>The nearest int, a half going to the even one.</summary>
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}
}
