// Stand-in for the FingerGestures plug-in (replacement: no touch screen here; the host raises gestures).
// Host calls, NOT the library's: Tap, Drag, Pinch, TwoFingerDrag raise the static events as a finger
// would, each touching finger first passing GlobalTouchFilter; Reset clears handlers and the filter.
using UnityEngine;

public static class FingerGestures {
	public delegate void FingerTapEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);
	public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);

	public static event FingerTapEventHandler OnFingerTap;
	public static event DragMoveEventHandler OnDragMove;
	public static event PinchMoveEventHandler OnPinchMove;
	public static event DragMoveEventHandler OnTwoFingerDragMove;

	// Asked once for each finger as it touches down; false drops the whole gesture.
	public static GlobalTouchFilterDelegate GlobalTouchFilter;

	// Two-finger gestures place their fingers this far apart (pixels) across the given point.
	const float FingerGap = 100f;

	static bool Accepts(int fingerIndex, Vector2 position) {
		return GlobalTouchFilter == null || GlobalTouchFilter(fingerIndex, position);
	}

	static bool AcceptsTwo(Vector2 center, float gap) {
		Vector2 half = new Vector2(gap * 0.5f, 0f);
		return Accepts(0, center - half) && Accepts(1, center + half);
	}

	public static void Tap(Vector2 screenPos) {
		if (Accepts(0, screenPos) && OnFingerTap != null) OnFingerTap(0, screenPos);
	}

	// One finger touches at from and moves by delta.
	public static void Drag(Vector2 from, Vector2 delta) {
		if (Accepts(0, from) && OnDragMove != null) OnDragMove(from + delta, delta);
	}

	// Two fingers around center move apart by delta (together when negative).
	public static void Pinch(Vector2 center, float delta) {
		if (!AcceptsTwo(center, FingerGap) || OnPinchMove == null) return;
		Vector2 half = new Vector2((FingerGap + delta) * 0.5f, 0f);
		OnPinchMove(center - half, center + half, delta);
	}

	// Two fingers around from move together by delta; the event gets their mid point.
	public static void TwoFingerDrag(Vector2 from, Vector2 delta) {
		if (AcceptsTwo(from, FingerGap) && OnTwoFingerDragMove != null) OnTwoFingerDragMove(from + delta, delta);
	}

	public static void Reset() {
		OnFingerTap = null;
		OnDragMove = null;
		OnPinchMove = null;
		OnTwoFingerDragMove = null;
		GlobalTouchFilter = null;
	}
}

// Stand-in for FingerGestures' swipe recognizer component: nothing here swipes, so OnSwipe is never raised.
public class SwipeGestureRecognizer : MonoBehaviour {
	public event System.Action<SwipeGestureRecognizer> OnSwipe;
}
