// Stand-in for UnityEngine.Color (the Unity engine is not here): red, green, blue and alpha from 0 to 1,
// the named colours the scripts use and Lerp.
namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { (this.r, this.g, this.b, this.a) = (r, g, b, a); }

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color grey { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }

		/// <summary>From a (t 0) to b (t 1), t kept in 0..1.</summary>
		public static Color Lerp (Color a, Color b, float t)
		{
			return new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t), Mathf.Lerp (a.a, b.a, t));
		}
	}
}
