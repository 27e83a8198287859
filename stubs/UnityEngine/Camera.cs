// Stand-in for Unity's Camera and Screen: a real perspective/orthographic projection on the simulated screen (engine stand-in; no Unity here).
using System.Collections.Generic;

namespace UnityEngine {

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public static class Screen {
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		// Host side: the size of the simulated screen.
		internal static void Set(int w, int h) { width = w; height = h; }
	}

	// Camera space: x right, y up, z forward along the camera's transform; screen origin bottom-left, z = distance.
	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public bool hdr;
		[SerializeField] float m_Aspect;

		public static Camera current;

		public static Camera main {
			get {
				foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		// Enabled cameras on active objects.
		public static Camera[] allCameras {
			get {
				List<Camera> list = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera))) {
					Camera c = (Camera)o;
					if (c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
				}
				return list.ToArray();
			}
		}

		public Rect pixelRect {
			get {
				float x0 = Mathf.Clamp01(rect.xMin), y0 = Mathf.Clamp01(rect.yMin), x1 = Mathf.Clamp01(rect.xMax), y1 = Mathf.Clamp01(rect.yMax);
				return new Rect(x0 * Screen.width, y0 * Screen.height, (x1 - x0) * Screen.width, (y1 - y0) * Screen.height);
			}
		}

		public float aspect {
			get { if (m_Aspect > 0f) return m_Aspect; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
			set { m_Aspect = value; }
		}

		// Half extents of the view at distance 1 (perspective) or absolute (orthographic).
		Vector2 HalfView {
			get {
				float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				return new Vector2(h * aspect, h);
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Transform t = transform;
			Vector3 v = Quaternion.Inverse(t.rotation) * (p - t.position);
			Vector2 h = HalfView;
			float k = orthographic ? 1f : (v.z != 0f ? 1f / v.z : 0f);
			return new Vector3(0.5f + 0.5f * v.x * k / h.x, 0.5f + 0.5f * v.y * k / h.y, v.z);
		}

		public Ray ViewportPointToRay(Vector3 v) {
			Vector2 h = HalfView;
			Vector3 sx = new Vector3((v.x * 2f - 1f) * h.x, (v.y * 2f - 1f) * h.y, 0f);
			Quaternion q = transform.rotation;
			if (orthographic) {
				sx.z = nearClipPlane;
				return new Ray(transform.position + q * sx, q * Vector3.forward);
			}
			sx.z = 1f;
			return new Ray(transform.position + q * (sx * nearClipPlane), q * sx);
		}

		public Vector3 ScreenToViewportPoint(Vector3 s) {
			Rect p = pixelRect;
			return new Vector3((s.x - p.x) / p.width, (s.y - p.y) / p.height, s.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 v) {
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
	}
}
