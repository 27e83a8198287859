// Stand-in for Unity's physics (Physics, colliders, Rigidbody, RaycastHit, Collision): axis-aligned boxes, no physics engine (engine stand-in; no Unity here).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	// The box of a collider is its world AABB: local half size scaled by the lossy scale, turned by the rotation.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		protected virtual Vector3 LocalExtents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }

		public Bounds bounds {
			get {
				Transform t = transform;
				Vector3 s = t.lossyScale;
				s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				Quaternion q = t.rotation;
				Vector3 e = Vector3.Scale(LocalExtents, s), c = t.position + q * Vector3.Scale(LocalCenter, s);
				Vector3 r = q * Vector3.right, u = q * Vector3.up, f = q * Vector3.forward;
				Vector3 we = new Vector3(
					Mathf.Abs(r.x * e.x) + Mathf.Abs(u.x * e.y) + Mathf.Abs(f.x * e.z),
					Mathf.Abs(r.y * e.x) + Mathf.Abs(u.y * e.y) + Mathf.Abs(f.y * e.z),
					Mathf.Abs(r.z * e.x) + Mathf.Abs(u.z * e.y) + Mathf.Abs(f.z * e.z));
				return new Bounds(c, we * 2f);
			}
		}

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			return Physics.HitBox(this, ray, distance, out hit);
		}

		internal bool Live { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalCenter { get { return center; } }
		protected override Vector3 LocalExtents { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		protected override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// Spheres, capsules and character controllers are tested here as their axis-aligned
		/// bounding box, so a ray or overlap near a box corner can hit where Unity's round shape
		/// would miss.
		/// </summary>
		protected override Vector3 LocalExtents { get { return Vector3.one * radius; } }
	}

	public class CapsuleCollider : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		protected override Vector3 LocalCenter { get { return center; } }
		protected override Vector3 LocalExtents {
			get { Vector3 e = Vector3.one * radius; e[direction] = Mathf.Max(radius, height * 0.5f); return e; }
		}
	}

	/// <summary>
	/// A mesh collider here is the default unit box around the object, whatever sharedMesh holds;
	/// Unity collides against the mesh shape itself.
	/// </summary>
	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}

	public class CharacterController : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		protected override Vector3 LocalCenter { get { return center; } }
		protected override Vector3 LocalExtents { get { return new Vector3(radius, Mathf.Max(radius, height * 0.5f), radius); } }

		// No ground or walls here: moves horizontally at the given speed.
		public bool SimpleMove(Vector3 speed) {
			speed.y = 0f;
			transform.position += speed * Time.deltaTime;
			// Always reports grounded; Unity applies gravity, stops at colliders and returns
			// whether the controller touches ground after the move.
			return true;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>
		/// The position changes at once; Unity's MovePosition takes effect in the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		/// <summary>
		/// Has no effect here, so the next fixed step still moves a non-kinematic body by its
		/// velocity; in Unity a sleeping body stays put until something wakes it.
		/// </summary>
		public void Sleep() { }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Live(layerMask)) {
				RaycastHit h;
				if (HitBox(c, ray, distance, out h) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			}
			return found;
		}

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers) {
			Vector3 d = end - start;
			return Raycast(new Ray(start, d), out hit, d.magnitude, layerMask);
		}

		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) {
			RaycastHit hit;
			return Linecast(start, end, out hit, layerMask);
		}

		// Colliders whose box touches the sphere.
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers) {
			List<Collider> result = new List<Collider>();
			foreach (Collider c in Live(layerMask)) {
				Bounds b = c.bounds;
				Vector3 p = Vector3.Max(b.min, Vector3.Min(b.max, position));
				if ((p - position).sqrMagnitude <= radius * radius) result.Add(c);
			}
			return result.ToArray();
		}

		static List<Collider> Live(int layerMask) {
			List<Collider> list = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider))) {
				Collider c = (Collider)o;
				if (c.Live && (layerMask & (1 << c.gameObject.layer)) != 0) list.Add(c);
			}
			return list;
		}

		// Slab test against the collider's box. A ray that starts inside the box does not hit it (as PhysX).
		internal static bool HitBox(Collider c, Ray ray, float maxDistance, out RaycastHit hit) {
			hit = new RaycastHit();
			Bounds b = c.bounds;
			Vector3 lo = b.min, hi = b.max, o = ray.origin, d = ray.direction;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(d[i]) < 1E-12f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0 || tmin < 0f || tmin > maxDistance) return false;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			hit.point = ray.GetPoint(tmin);
			hit.normal = n;
			hit.distance = tmin;
			hit.collider = c;
			return true;
		}

		// Overlapping trigger pairs seen at the last fixed step.
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		// Called by the frame loop at each fixed step: moves free rigidbodies by their velocity,
		// then sends OnTriggerEnter / OnTriggerExit to both objects of each pair that starts or stops
		// touching (a trigger and another collider, one of them with a Rigidbody).
		internal static void FixedStep() {
			foreach (Object o in Object.FindObjectsOfType(typeof(Rigidbody))) {
				Rigidbody rb = (Rigidbody)o;
				// There is no gravity, drag or collision response here, so a non-kinematic body
				// keeps a constant velocity until the caller changes it; Unity applies gravity
				// when it is enabled and resolves contacts.
				if (!rb.isKinematic && rb.velocity != Vector3.zero) rb.transform.position += rb.velocity * Time.fixedDeltaTime;
			}
			List<Collider> all = Live(AllLayers);
			int n = all.Count;
			Bounds[] boxes = new Bounds[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++) { boxes[i] = all[i].bounds; bodies[i] = all[i].attachedRigidbody; }
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					Collider a = all[i], b = all[j];
					// Pairs of two solid colliders are skipped, so no collision messages come from
					// this loop, and no OnTriggerStay is sent while a pair keeps touching; Unity
					// sends both.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (bodies[i] == null && bodies[j] == null) continue;
					if (bodies[i] != null && bodies[i] == bodies[j]) continue;
					if (!boxes[i].Intersects(boxes[j])) continue;
					var pair = new KeyValuePair<Collider, Collider>(a, b);
					var rev = new KeyValuePair<Collider, Collider>(b, a);
					if (touching.Contains(rev)) pair = rev;
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			}
			List<KeyValuePair<Collider, Collider>> exited = new List<KeyValuePair<Collider, Collider>>();
			foreach (var p in touching) if (!now.Contains(p)) exited.Add(p);
			touching = now;
			foreach (var p in exited) { Send(p.Key, "OnTriggerExit", p.Value); Send(p.Value, "OnTriggerExit", p.Key); }
			foreach (var p in entered) { Send(p.Key, "OnTriggerEnter", p.Value); Send(p.Value, "OnTriggerEnter", p.Key); }
		}

		static void Send(Collider to, string message, Collider other) {
			if (to == null || !to.gameObject.activeInHierarchy) return;
			// Only the collider's own GameObject receives the message; Unity also sends trigger
			// messages to the GameObject of the attached Rigidbody when that is a different
			// object.
			to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
