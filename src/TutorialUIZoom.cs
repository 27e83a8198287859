/*
 * Step handler that opens pinch zoom on the step's camera and waits for the first pinch. Three
 * seconds after that pinch it unsubscribes and advances. waitStarted stops later pinches from
 * starting more waits.
 */
using UnityEngine;
using System.Collections;

public class TutorialUIZoom : MonoBehaviour {

	bool waitStarted;

	void OnHandleUserInput(TutorialStep step) {

		FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;

		step.cameraController.allowPinchZoom = true;
	}

	void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta) {

		if (waitStarted) {
			return;
		}

		StartCoroutine(Wait());
		
		waitStarted = true;
	}

	IEnumerator Wait() {

		// artificially extend time user has to zoom (too slow, too small)
		yield return new WaitForSeconds(3.0f);

		FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
		
		TutorialManager.Instance.NeedsToWait = false;
	}
}
