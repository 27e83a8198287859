// Stand-in for Unity's UnityEngine.Random (engine stand-in; no Unity here): seeded, deterministic by default.
namespace UnityEngine {
	public static class Random {
		internal const int DefaultSeed = 12345;
		static int seedValue = DefaultSeed;
		static System.Random rng = new System.Random(DefaultSeed);

		public static int seed { get { return seedValue; } set { seedValue = value; rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }

		// Integer range leaves out max; float range includes both ends.
		public static int Range(int min, int max) { return max > min ? min + rng.Next(max - min) : min; }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
