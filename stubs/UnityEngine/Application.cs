// Stand-in for Unity's UnityEngine.Application (engine stand-in; no Unity here): scene loading through the host's scene builders.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		// Registered scene builders; the order gives the level index.
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		sealed class Request { public int index; public bool additive; public AsyncOperation op; }
		static readonly List<Request> requests = new List<Request>();

		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string streamingAssetsPath { get { return System.IO.Path.Combine(EngineHost.DataPath, "StreamingAssets"); } }

		public static void LoadLevel(string name) { Queue(name, false); }
		public static void LoadLevel(int index) { Queue(index >= 0 && index < scenes.Count ? scenes[index].Key : index.ToString(), false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Queue(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Queue(name, true); }

		public static void Quit() {
			Debug.Log("Application.Quit");
			if (!EngineHost.QuitRequested) EngineHost.Broadcast("OnApplicationQuit", null);
			EngineHost.QuitRequested = true;
		}

		// The load happens at the end of the frame; an unknown name is only logged.
		static AsyncOperation Queue(string name, bool additive) {
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			Request r = new Request { index = index, additive = additive, op = new AsyncOperation() };
			requests.Add(r);
			return r.op;
		}

		internal static void ProcessLoads() {
			Request[] now = requests.ToArray();
			requests.Clear();
			foreach (Request r in now) {
				if (!r.additive) {
					foreach (GameObject go in EngineHost.objects.ToArray())
						if ((object)go.transform._parent == null && go.inScene && !go.keepOnLoad) Object.DestroyNow(go);
					loadedLevelName = scenes[r.index].Key;
					loadedLevel = r.index;
					Time.levelLoad = Time.now;
				}
				EngineHost.Build(scenes[r.index].Value);
				if (!r.additive) EngineHost.Broadcast("OnLevelWasLoaded", r.index);
				r.op.done = true;
			}
		}

		internal static void Reset() {
			scenes.Clear();
			requests.Clear();
			loadedLevelName = "";
			loadedLevel = 0;
		}
	}
}
