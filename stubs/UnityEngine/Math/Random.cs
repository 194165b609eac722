// Stand-in for UnityEngine.Random (the Unity engine is not here): Unity's random API, backed by System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rng = new System.Random();

		// Calling InitState restarts the sequence, so a host can make runs repeatable.
		public static void InitState(int seed)
		{
			s_Rng = new System.Random(seed);
		}

		// In [0, 1], both ends included.
		public static float value { get { return (float)(s_Rng.Next() / (double)(int.MaxValue - 1)); } }

		// min included, max excluded; min when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return (int)s_Rng.NextInt64(min, max);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			double t = s_Rng.Next() / (double)(int.MaxValue - 1);
			return (float)(min + ((double)max - min) * t);
		}
	}
}
