// Stand-in for Unity's UnityEngine.Object and ScriptableObject (engine stand-in; no Unity here): identity, Instantiate, Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		internal string objName;
		internal static readonly List<KeyValuePair<Object, double>> pending = new List<KeyValuePair<Object, double>>();

		public string name {
			get { Component c = this as Component; return c != null ? c.go.objName : objName; }
			set { Component c = this as Component; if (c != null) c.go.objName = value; else objName = value; }
		}

		public override string ToString() { return Alive(this) ? name + " (" + GetType().FullName + ")" : "null"; }
		public override bool Equals(object o) { return o == null ? !Alive(this) : o is Object && this == (Object)o; }
		public override int GetHashCode() { return id; }

		internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool la = Alive(a), lb = Alive(b);
			return la && lb ? ReferenceEquals(a, b) : la == lb;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (Alive(obj)) pending.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}
		public static void DestroyImmediate(Object obj) { DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).go;
			// Any GameObject is marked here, nested or not, with no warning; Unity applies
			// DontDestroyOnLoad only to root GameObjects and warns when given a child.
			if ((object)go != null) go.keepOnLoad = true;
		}

		// Scene objects only (active GameObjects; components on them, enabled or not), in creation order.
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.objects) {
				if (!go.inScene || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }
		public static Object FindObjectOfType(Type type) { Object[] a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }

		// ---- destruction ----
		internal static void ProcessDestroys() {
			List<Object> due = new List<Object>();
			pending.RemoveAll(p => { if (p.Value > Time.now + 1e-6) return false; due.Add(p.Key); return true; });
			foreach (Object o in due) DestroyNow(o);
		}

		internal static void DestroyNow(Object o) {
			if (!Alive(o)) return;
			GameObject go = o as GameObject;
			if ((object)go != null) {
				List<GameObject> tree = go.Tree();
				foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Disable(c);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray()) {
						Behaviour b = c as Behaviour;
						if (b != null && b.awoken && !b.destroyed) EngineHost.Call(b, "OnDestroy");
					}
				foreach (GameObject g in tree) {
					g.destroyed = true;
					foreach (Component c in g.components) Forget(c);
					EngineHost.objects.Remove(g);
				}
				Transform p = go.transform._parent;
				if ((object)p != null) p.children.Remove(go.transform);
			} else if (o is Transform) {
				Debug.LogError("Destroying the transform component is not permitted.");
			} else if (o is Component) {
				Component c = (Component)o;
				Disable(c);
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken) EngineHost.Call(b, "OnDestroy");
				Forget(c);
				c.go.components.Remove(c);
			} else o.destroyed = true;
		}

		static void Disable(Component c) {
			Behaviour b = c as Behaviour;
			if (b != null && b.live) { b.live = false; EngineHost.Call(b, "OnDisable"); }
		}

		static void Forget(Component c) {
			c.destroyed = true;
			Coroutine.StopWhere(co => co.owner == c);
			Invocation.list.RemoveAll(i => i.owner == c);
		}

		// ---- Instantiate ----
		static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation) {
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if ((object)src == null && original is Component) src = ((Component)original).go;
			if ((object)src == null) {
				// A non-GameObject asset such as a ScriptableObject gets a shallow member copy
				// here, so the clone shares its lists, arrays and nested objects with the
				// original; Unity copies its serialized data into the new object instead.
				Object copy = (Object)original.MemberwiseClone();
				copy.id = ++lastId;
				copy.objName = original.objName + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			EngineHost.deferDepth++;
			try {
				GameObject root = CopyTree(src, null, map, made);
				root.objName = src.objName + "(Clone)";
				root.transform.lp = placed ? position : src.transform.position;
				root.transform.lr = placed ? rotation : src.transform.rotation;
				foreach (KeyValuePair<Object, Object> kv in map) {
					if (!(kv.Key is Component) || kv.Key is Transform) continue;
					foreach (FieldInfo f in SerializedFields(kv.Key.GetType())) f.SetValue(kv.Value, CopyValue(f.GetValue(kv.Key), map));
				}
			} finally { EngineHost.deferDepth--; }
			if (EngineHost.deferDepth == 0) foreach (GameObject g in made) EngineHost.Refresh(g, false);
			return map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<GameObject> made) {
			GameObject g = new GameObject(s.objName);
			made.Add(g);
			map[s] = g;
			map[s.transform] = g.transform;
			g.tag = s.tag;
			g.layer = s.layer;
			g.activeFlag = s.activeFlag;
			Transform t = g.transform, st = s.transform;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			if ((object)parent != null) { t._parent = parent; parent.children.Add(t); }
			foreach (Component c in s.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
				if (c is Behaviour) ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
			}
			foreach (Transform ch in st.children) CopyTree(ch.gameObject, t, map, made);
			return g;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		// Unity's serialized fields: public or [SerializeField] (no delegates, no dictionaries); every field of an engine type.
		internal static List<FieldInfo> SerializedFields(Type t) {
			List<FieldInfo> list;
			if (fieldCache.TryGetValue(t, out list)) return list;
			list = new List<FieldInfo>();
			for (Type k = t; k != null && k != typeof(object) && k != typeof(Object) && k != typeof(Component) && k != typeof(Behaviour)
				&& k != typeof(MonoBehaviour) && k != typeof(ScriptableObject); k = k.BaseType) {
				bool engine = k.Namespace == "UnityEngine";
				foreach (FieldInfo f in k.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (engine) { list.Add(f); continue; }
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType)) continue;
					if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly) || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
				}
			}
			fieldCache[t] = list;
			return list;
		}

		// Copies a serialized value: references into the copied hierarchy are remapped, lists, arrays and
		// [Serializable] objects are copied deeply, anything else is kept.
		internal static object CopyValue(object v, Dictionary<Object, Object> map) {
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null) { Object c; return map.TryGetValue(o, out c) ? c : v; }
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			Array arr = v as Array;
			if (arr != null) {
				Array n = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) n.SetValue(CopyValue(arr.GetValue(i), map), i);
				return n;
			}
			if (v is IList && t.IsGenericType) {
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map));
				return l;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate)) {
				object n = New(t);
				foreach (FieldInfo f in SerializedFields(t)) f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}

		internal static object New(Type t) {
			return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		}
	}

	public class ScriptableObject : Object {
		public static ScriptableObject CreateInstance(Type type) {
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.objName = "";
			return so;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
