// Stand-in for Unity's UnityEngine.Transform (engine stand-in; no Unity here): hierarchy and local/world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable {
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 lp = Vector3.zero, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return (object)_parent != null ? _parent.TransformPoint(lp) : lp; }
			set { lp = (object)_parent != null ? _parent.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation {
			get { return (object)_parent != null ? _parent.rotation * lr : lr; }
			set { lr = (object)_parent != null ? Quaternion.Inverse(_parent.rotation) * value : value; }
		}
		/// <summary>
		/// Multiplies scales axis by axis and ignores rotation, unlike Unity, whose lossyScale
		/// differs when a parent is both rotated and scaled unevenly.
		/// </summary>
		public Vector3 lossyScale { get { return (object)_parent != null ? Vector3.Scale(_parent.lossyScale, ls) : ls; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 m = Matrix4x4.TRS(lp, lr, ls);
				return (object)_parent != null ? _parent.localToWorldMatrix * m : m;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 v = lr * Vector3.Scale(ls, p) + lp;
			return (object)_parent != null ? _parent.TransformPoint(v) : v;
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 v = (object)_parent != null ? _parent.InverseTransformPoint(p) : p;
			v = Quaternion.Inverse(lr) * (v - lp);
			return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Rotate(float x, float y, float z, Space relativeTo) {
			if (relativeTo == Space.Self) lr = lr * Quaternion.Euler(x, y, z);
			else rotation = Quaternion.Euler(x, y, z) * rotation;
		}
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, worldUp);
		}

		// ---- hierarchy ----
		// Setting the parent keeps the world position, rotation and scale (Unity 4).
		public Transform parent {
			get { return _parent; }
			set {
				Transform p = value;
				if ((object)p == (object)_parent) return;
				Vector3 wp = position, ws = lossyScale;
				Quaternion wr = rotation;
				if ((object)_parent != null) _parent.children.Remove(this);
				_parent = p;
				if ((object)p != null) p.children.Add(this);
				position = wp;
				rotation = wr;
				Vector3 ps = (object)p != null ? p.lossyScale : Vector3.one;
				ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
				EngineHost.Refresh(go, true);
			}
		}

		public Transform root { get { Transform t = this; while ((object)t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Iterates a copy, so children added or removed during a foreach don't change it, unlike
		/// Unity's enumerator, which indexes the live children.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// A child by name or path "a/b", inactive ones included.
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.go.objName == part) { next = c; break; }
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
