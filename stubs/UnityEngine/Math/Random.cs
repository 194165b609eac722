// Stand-in for UnityEngine.Random (the Unity engine is not here): numbers from a System.Random that
// InitState reseeds, so a host can make a run repeat itself.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random ();

		public static void InitState (int seed) { source = new System.Random (seed); }

		/// <summary>A fraction from 0 to 1, both ends possible.</summary>
		static double Fraction () { return source.Next () / (double)(int.MaxValue - 1); }

		public static float value { get { return (float)Fraction (); } }

		/// <summary>From min up to max with max itself left out (min when the range is empty).</summary>
		public static int Range (int min, int max) { return max <= min ? min : (int)source.NextInt64 (min, max); }

		/// <summary>From min to max, both ends possible.</summary>
		public static float Range (float min, float max) { return (float)(min + ((double)max - min) * Fraction ()); }
	}
}
