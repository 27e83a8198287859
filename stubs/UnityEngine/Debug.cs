// Stand-in for Unity's UnityEngine.Debug (engine stand-in; no Unity here): logs to EngineHost.Log and the console.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Error: ", exception); }

		/// <summary>
		/// The level becomes a text prefix; Unity keeps the LogType apart from the message.
		/// </summary>
		static void Write(string prefix, object message) {
			string line = prefix + (message == null ? "Null" : message.ToString());
			EngineHost.Log.Add(line);
			if (EngineHost.Echo) Console.WriteLine(line);
		}
	}

	public class UnassignedReferenceException : Exception {
		public UnassignedReferenceException(string message) : base(message) { }
	}
}
