// Stand-in for the Unity player loop (engine stand-in; no Unity here): the host's controls (not Unity API) and the life-cycle dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		public static float FrameTime = 1f / 30f;
		public static List<string> Log = new List<string>();
		public static bool Echo = true;
		public static string DataPath = AppContext.BaseDirectory;
		// Set by Application.Quit (the player would exit here).
		public static bool QuitRequested;
		// The device the game runs on (Application.platform).
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		static string prefsFile;
		public static string PlayerPrefsFile { get { return prefsFile; } set { prefsFile = value; PlayerPrefs.LoadFile(); } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int deferDepth;
		internal static bool endOfFrame;
		static double fixedAcc;

		public static void Reset() {
			deferDepth = 0;
			for (int pass = 0; pass < 5 && objects.Count > 0; pass++)
				foreach (GameObject go in objects.ToArray()) Object.DestroyNow(go);
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			Object.pending.Clear();
			Coroutine.running.Clear();
			Invocation.list.Clear();
			Application.Reset();
			Time.Reset();
			fixedAcc = 0;
			PlayerPrefs.Clear();
			Resources.cache.Clear();
			Random.seed = Random.DefaultSeed;
			Input.Reset();
			Screen.Set(1024, 768);
			Log.Clear();
			QuitRequested = false;
			Platform = RuntimePlatform.LinuxPlayer;
			FrameTime = 1f / 30f;
		}

		public static void RegisterScene(string name, Action build) {
			int i = Application.scenes.FindIndex(s => s.Key == name);
			KeyValuePair<string, Action> scene = new KeyValuePair<string, Action>(name, build);
			if (i >= 0) Application.scenes[i] = scene; else Application.scenes.Add(scene);
		}

		// Runs build with awakening deferred, then wakes every new object in creation order, as a scene load does.
		public static void Build(Action build) {
			deferDepth++;
			try { build(); } finally { deferDepth--; }
			if (deferDepth == 0) foreach (GameObject go in objects.ToArray()) Refresh(go, false);
		}

		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.prefabAsset = true;
			return go;
		}

		public static void Frame() {
			Time.Advance(FrameTime);
			Pass(null, true);
			fixedAcc += Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && fixedAcc >= Time.fixedDeltaTime - 1e-6) {
				fixedAcc -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Time.fixedSteps++;
				Pass("FixedUpdate", false);
				Physics.FixedStep();
				Coroutine.Run(1);
				Time.inFixed = false;
			}
			Pass("Update", true);
			Coroutine.Run(0);
			Invocation.Run();
			Pass("LateUpdate", false);
			endOfFrame = true;
			Coroutine.Run(2);
			Object.ProcessDestroys();
			Application.ProcessLoads();
			endOfFrame = false;
			Input.EndFrame();
		}

		public static void RunFrames(int n) {
			for (int i = 0; i < n; i++) Frame();
		}

		public static bool RunUntil(Func<bool> done, int maxFrames = 20000) {
			for (int i = 0; i < maxFrames; i++) {
				if (done()) return true;
				Frame();
			}
			return done();
		}

		// Runs frames until `seconds` of scaled game time have passed (stops early if time is frozen).
		public static void RunSeconds(float seconds) {
			double end = Time.now + seconds - 1e-6;
			while (Time.now < end) {
				Frame();
				if (Time.timeScale <= 0f) break;
			}
		}

		public static void PressKey(KeyCode key) { Input.PressKey(key); }
		// Holds a key down (pressed now) until HoldKey(key, false) lets it go.
		public static void HoldKey(KeyCode key, bool hold) { Input.HoldKey(key, hold); }

		// Sends OnApplicationPause(paused) to the scene, as a device would when the app goes to the background.
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		internal static void Broadcast(string method, object arg) {
			foreach (GameObject go in objects.ToArray())
				if (go.inScene && go.activeInHierarchy) go.Deliver(method, arg);
		}

		// ---- life cycle (internal) ----
		static List<Behaviour> Live() {
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components) {
					Behaviour b = c as Behaviour;
					if (b != null && b.live) list.Add(b);
				}
			return list;
		}

		static void Pass(string method, bool start) {
			foreach (Behaviour b in Live()) {
				if (!b.live) continue;
				if (!b.started) {
					if (!start) continue;
					b.started = true;
					Call(b, "Start");
					if (!b.live) continue;
				}
				if (method != null) Call(b, method);
			}
		}

		// Brings the components of go in line with its state: Awake once active, OnEnable/OnDisable on changes.
		internal static void Refresh(GameObject go, bool deep) {
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				bool act = go.inScene && go.activeInHierarchy;
				if (!b.awoken) {
					if (!act || deferDepth > 0) continue;
					b.awoken = true;
					Call(b, "Awake");
					if (b.destroyed) continue;
					act = go.inScene && go.activeInHierarchy;
				}
				bool want = act && b.enabledFlag;
				if (want != b.live) {
					b.live = want;
					Call(b, want ? "OnEnable" : "OnDisable");
				}
			}
			if (!go.destroyed && !(go.inScene && go.activeInHierarchy))
				Coroutine.StopWhere(co => co.owner.go == go);
			if (deep) foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject, true);
		}

		internal sealed class NullArg { }
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		static readonly HashSet<MethodInfo> oneArg = new HashSet<MethodInfo>();

		// The most derived declaration of name that takes no argument, or one the argument fits (argType null: no argument).
		internal static MethodInfo FindMethod(Type type, string name, Type argType) {
			var key = (type, name, argType);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type k = type; k != null && k != typeof(object) && found == null; k = k.BaseType) {
				MethodInfo none = null;
				foreach (MethodInfo m in k.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) none = none ?? m;
					else if (ps.Length == 1 && argType != null && (argType == typeof(NullArg) ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsAssignableFrom(argType))) { found = m; oneArg.Add(m); break; }
				}
				if (found == null) found = none;
			}
			methods[key] = found;
			return found;
		}

		internal static void Call(Component c, string method) {
			Call(c, FindMethod(c.GetType(), method, null), null);
		}

		// Calls m on c as the engine does: an exception is logged, not thrown; an IEnumerator result runs as a coroutine.
		internal static void Call(Component c, MethodInfo m, object arg) {
			if (m == null) return;
			object r;
			try {
				r = m.Invoke(c, oneArg.Contains(m) ? new object[] { arg } : null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
				return;
			}
			IEnumerator routine = r as IEnumerator;
			MonoBehaviour mb = c as MonoBehaviour;
			if (routine != null && mb != null) mb.StartCoroutine(routine);
		}
	}
}
