// Stand-in for Unity's UnityEngine.GameObject (engine stand-in; no Unity here): components, activation, tags, Find, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true, keepOnLoad, prefabAsset;
		readonly Transform tr;

		public GameObject(string name) {
			objName = name;
			tr = new Transform();
			Attach(tr);
			EngineHost.objects.Add(this);
		}
		public GameObject(string name, params Type[] components) : this(name) {
			foreach (Type t in components) AddComponent(t);
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public Transform transform { get { return tr; } }
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string tag) { return this.tag == tag; }

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return activeFlag && ((object)tr._parent == null || tr._parent.go.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (activeFlag == value) return;
			activeFlag = value;
			EngineHost.Refresh(this, true);
		}
		public void SetActiveRecursively(bool state) {
			foreach (GameObject g in Tree()) g.activeFlag = state;
			EngineHost.Refresh(this, true);
		}

		// In the scene: not destroyed and not part of a prefab asset.
		internal bool inScene {
			get {
				Transform t = tr;
				while ((object)t._parent != null) t = t._parent;
				return !destroyed && !t.go.prefabAsset;
			}
		}

		internal List<GameObject> Tree() {
			List<GameObject> list = new List<GameObject>();
			AddTree(list);
			return list;
		}
		void AddTree(List<GameObject> list) {
			list.Add(this);
			foreach (Transform c in tr.children) c.go.AddTree(list);
		}

		// ---- components ----
		public Component AddComponent(Type componentType) {
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in r.types) if (t != null && GetComponent(t) == null) AddComponent(t);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			EngineHost.Refresh(this, false);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return Cast<T>(Gather(typeof(T), false, true)); }
		public T GetComponentInChildren<T>() where T : Component {
			List<Component> l = Gather(typeof(T), true, false);
			return l.Count > 0 ? (T)l[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return Cast<T>(Gather(typeof(T), true, includeInactive)); }

		List<Component> Gather(Type type, bool deep, bool includeInactive) {
			List<Component> list = new List<Component>();
			Gather(type, deep, includeInactive, list);
			return list;
		}
		void Gather(Type type, bool deep, bool includeInactive, List<Component> list) {
			if (deep && !includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) if (type.IsInstanceOfType(c)) list.Add(c);
			if (deep) foreach (Transform ch in tr.children) ch.go.Gather(type, true, includeInactive, list);
		}
		static T[] Cast<T>(List<Component> l) {
			T[] a = new T[l.Count];
			for (int i = 0; i < a.Length; i++) a[i] = (T)(object)l[i];
			return a;
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// ---- find ----
		// Active scene objects by name, or by path "a/b" (a leading "/" asks for a root).
		public static GameObject Find(string name) {
			bool rooted = name.StartsWith("/");
			string[] parts = (rooted ? name.Substring(1) : name).Split('/');
			foreach (GameObject g in EngineHost.objects) {
				if (g.objName != parts[parts.Length - 1] || !g.inScene || !g.activeInHierarchy) continue;
				Transform t = g.tr;
				int i = parts.Length - 1;
				while (i > 0 && (object)t._parent != null && t._parent.go.objName == parts[i - 1]) { t = t._parent; i--; }
				if (i == 0 && (!rooted || (object)t._parent == null)) return g;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in EngineHost.objects) if (g.tag == tag && g.inScene && g.activeInHierarchy) list.Add(g);
			return list.ToArray();
		}

		// ---- messages ----
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, options, 0); }
		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options, 0); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, options, 1); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { Send(methodName, null, options, 1); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, options, 2); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options, 2); }

		void Send(string method, object value, SendMessageOptions options, int mode) {
			if (destroyed || !activeInHierarchy) return;
			bool found = false;
			if (mode == 0) found = Deliver(method, value);
			else if (mode == 1) { for (Transform t = tr; (object)t != null; t = t._parent) found |= t.go.Deliver(method, value); }
			else foreach (GameObject g in Tree()) if (g.activeInHierarchy) found |= g.Deliver(method, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		// Calls method on every script that has it; true if any had it.
		internal bool Deliver(string method, object value) {
			bool found = false;
			Type argType = value == null ? typeof(EngineHost.NullArg) : value.GetType();
			foreach (Component c in components.ToArray()) {
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				System.Reflection.MethodInfo m = EngineHost.FindMethod(c.GetType(), method, argType);
				if (m == null) continue;
				found = true;
				EngineHost.Call(c, m, value);
			}
			return found;
		}
	}
}
