// Stand-in for Unity's UnityEngine.Time (engine stand-in; no Unity here): simulated time, advanced by EngineHost.Frame.
namespace UnityEngine {
	public static class Time {
		internal static double now, real, levelLoad;
		internal static bool inFixed;
		internal static int fixedSteps;
		static float dt, scale = 1f, fixedDt = 0.02f;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixed ? fixedDt : dt; } }
		public static float fixedDeltaTime { get { return fixedDt; } set { fixedDt = value; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
		/// <summary>
		/// Sums simulated frame times, unlike Unity, which reads the real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelLoad); } }
		public static int frameCount { get; private set; }

		internal static void Advance(float frameTime) {
			frameCount++;
			real += frameTime;
			// Uncapped, unlike Unity, which caps deltaTime at maximumDeltaTime.
			dt = frameTime * scale;
			now += dt;
		}

		internal static void Reset() {
			now = real = levelLoad = 0;
			inFixed = false;
			fixedSteps = frameCount = 0;
			dt = 0f;
			scale = 1f;
			fixedDt = 0.02f;
		}
	}
}
