/*
 * Hooks OnSwipe to the assigned swipe recognizer at Start; the handler ignores each swipe.
 */
using UnityEngine;

public class GesturePan : MonoBehaviour {

	public SwipeGestureRecognizer swipeRecognizer;

	// Use this for initialization
	void Start () {
		this.swipeRecognizer.OnSwipe += this.OnSwipe;
	}
	
	void OnSwipe(SwipeGestureRecognizer source) {
	}
}
