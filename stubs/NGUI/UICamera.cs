// Stand-in for NGUI 3's UICamera (not the library): the event state that handlers read, keyboard events, screen
// resize, plus the device side.
//
// DEVICE SIDE (host calls, not NGUI's API): there is no screen to touch here, so the host touches objects directly.
// Each call sends the NGUI messages with SendMessage(DontRequireReceiver), as one finger (touch id -1) would, and sets
// currentTouch / currentTouchID / lastHit (on the object's collider) around the call. A touch reaches an object only
// as NGUI's raycast would: the object is active, has an enabled collider, and a UICamera whose event mask (and camera
// culling mask) holds its layer is enabled (an object on a layer no UICamera covers is reachable too). Returns false
// when the touch does not reach it.
//   UICamera.Press(go, true)    OnPress(true) to go, which becomes selectedObject (OnSelect).
//   UICamera.Press(go, false)   releases go over itself: OnPress(false), then OnClick unless the handlers set
//                                currentTouch.clickNotification to None or the touch dragged too far (>= 10 px);
//                                a second click within 0.25 s of unscaled time also sends OnDoubleClick.
//   UICamera.Click(go)          Press(go, true) then Press(go, false).
//   UICamera.Drag(go, delta)    OnDrag(delta) to go (normally between Press(go, true) and the release).
//   UICamera.Drop(go, target)   releases the pressed go over target: OnPress(false) to go, OnDrop(go) to target.
//   UICamera.Hover(go, bool)    OnHover to go; hoveredObject follows.
//   UICamera.Select(go)         selectedObject = go (OnSelect(false) to the old one, OnSelect(true) to go).
// Keys (EngineHost.PressKey): the first UICamera sends OnKey(arrow) to selectedObject, and Return / KeypadEnter press
// and click it; UIKeyBinding handles its own key.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour {
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch {
		public Vector2 delta, totalDelta;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public delegate void OnScreenResize();
	public static OnScreenResize onScreenResize;

	// Set while an event is being sent.
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;

	public LayerMask eventReceiverMask = -1;
	public float rangeDistance = -1f;

	static List<UICamera> list = new List<UICamera>();
	static GameObject mSelected;
	static MouseOrTouch mFinger = new MouseOrTouch();
	static GameObject mLastClick;
	static float mLastClickTime = -10f;
	static int mWidth, mHeight;
	static readonly KeyCode[] navKeys = { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	public static GameObject selectedObject {
		get { return mSelected != null ? mSelected : null; }
		set {
			GameObject old = selectedObject;
			if (old == value) return;
			mSelected = value;
			if (old != null) Send(old, "OnSelect", false);
			if (value != null) Send(value, "OnSelect", true);
		}
	}

	void Awake() {
		list.Add(this);
		mWidth = Screen.width;
		mHeight = Screen.height;
	}

	void OnDestroy() { list.RemoveAll(c => c == null || c == this); }

	void Update() {
		// The first enabled UICamera handles the screen and the keys.
		if (list.Find(c => c != null && c.enabled && c.gameObject.activeInHierarchy) != this) return;
		if (Screen.width != mWidth || Screen.height != mHeight) {
			mWidth = Screen.width;
			mHeight = Screen.height;
			if (onScreenResize != null) onScreenResize();
		}
		GameObject sel = selectedObject;
		if (sel == null) return;
		foreach (KeyCode k in navKeys)
			if (Input.GetKeyDown(k)) Send(sel, "OnKey", k);
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) KeyClick(sel);
	}

	int eventMask {
		get { Camera c = cachedCamera; return c != null ? c.cullingMask & eventReceiverMask : (int)eventReceiverMask; }
	}

	static void Send(GameObject go, string message, object arg) {
		if (go == null) return;
		if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	// Whether NGUI's raycast would find go.
	static bool Reachable(GameObject go) {
		if (go == null || !go.activeInHierarchy) return false;
		Collider col = go.collider;
		if (col == null || !col.enabled) return false;
		bool covered = false;
		foreach (UICamera cam in list) {
			if (cam == null || (cam.eventMask & (1 << go.layer)) == 0) continue;
			if (cam.enabled && cam.gameObject.activeInHierarchy) return true;
			covered = true;
		}
		return !covered;
	}

	static void Begin(GameObject over, int id) {
		currentTouch = mFinger;
		currentTouchID = id;
		lastHit = new RaycastHit();
		if (over != null) {
			lastHit.collider = over.collider;
			lastHit.point = over.transform.position;
		}
	}

	static void End() {
		currentTouch = null;
		currentTouchID = -100;
	}

	// ---- device side (host calls) ----

	public static bool Press(GameObject go, bool pressed) {
		if (!pressed) return Release(go);
		if (!Reachable(go)) return false;
		mFinger.pressed = go;
		mFinger.delta = mFinger.totalDelta = Vector2.zero;
		mFinger.clickNotification = ClickNotification.BasedOnDelta;
		Begin(go, -1);
		Send(go, "OnPress", true);
		selectedObject = go;
		End();
		return true;
	}

	public static bool Click(GameObject go) {
		return Press(go, true) && Press(go, false);
	}

	public static bool Drag(GameObject go, Vector2 delta) {
		if (go == null || !go.activeInHierarchy) return false;
		Begin(go, -1);
		mFinger.delta = delta;
		mFinger.totalDelta += delta;
		Send(go, "OnDrag", delta);
		End();
		return true;
	}

	public static bool Drop(GameObject go, GameObject target) {
		return Release(target == null || target == go ? go : target);
	}

	public static bool Hover(GameObject go, bool isOver) {
		if (isOver && !Reachable(go)) return false;
		hoveredObject = isOver ? go : null;
		Begin(go, -1);
		Send(go, "OnHover", isOver);
		End();
		return true;
	}

	public static void Select(GameObject go) { selectedObject = go; }

	// The finger lifts over `over`: the pressed object gets OnPress(false); over gets OnClick (same object) or OnDrop.
	static bool Release(GameObject over) {
		GameObject pressed = mFinger.pressed;
		if (pressed == null) return false;
		bool reached = Reachable(over);
		Begin(reached ? over : null, -1);
		mFinger.pressed = null;
		Send(pressed, "OnPress", false);
		if (reached && over == pressed) {
			ClickNotification n = mFinger.clickNotification;
			if (n == ClickNotification.Always || (n == ClickNotification.BasedOnDelta && mFinger.totalDelta.sqrMagnitude < 100f)) {
				bool twice = mLastClick == over && Time.realtimeSinceStartup - mLastClickTime < 0.25f;
				mLastClick = over;
				mLastClickTime = Time.realtimeSinceStartup;
				Send(over, "OnClick", null);
				if (twice) Send(over, "OnDoubleClick", null);
			}
		} else if (reached) {
			Send(over, "OnDrop", pressed);
		}
		End();
		return reached;
	}

	// A key standing for a click (UIKeyBinding, Return on the selection): press, release and click.
	internal static void KeyClick(GameObject go) {
		Begin(go, -3);
		mFinger.clickNotification = ClickNotification.Always;
		Send(go, "OnPress", true);
		Send(go, "OnPress", false);
		if (go != null && go.activeInHierarchy) Send(go, "OnClick", null);
		End();
	}
}
