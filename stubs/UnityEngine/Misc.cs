// Stand-in for Unity's Profiler and immediate-mode GUI: no profiler and no drawing here (engine stand-in; no Unity here).

namespace UnityEngine {

	public static class Profiler {
		public static void BeginSample(string name) { }
		public static void EndSample() { }
	}

	// Nothing is drawn or clicked.
	public static class GUI {
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}
}
