/*
 * Step handler that opens camera panning and waits for the first two-finger drag. Three seconds
 * after that drag it unsubscribes and advances. waitStarted stops later drags from starting more
 * waits, and panning stays on until the next step locks the camera.
 */
using UnityEngine;
using System.Collections;

public class TutorialUIPan : MonoBehaviour {

	bool waitStarted;

	void OnHandleUserInput(TutorialStep step) {

		FingerGestures.OnTwoFingerDragMove += FingerGestures_OnTwoFingerDragMove;

		step.cameraController.allowPanning = true;
	}

	void FingerGestures_OnTwoFingerDragMove(Vector2 fingerPos, Vector2 delta) {

		if (waitStarted) {
			return;
		}

		StartCoroutine(Wait());

		waitStarted = true;
	}

	IEnumerator Wait() {
		
		// artificially extend time user has to pan
		yield return new WaitForSeconds(3.0f);

		FingerGestures.OnTwoFingerDragMove -= FingerGestures_OnTwoFingerDragMove;
		
		TutorialManager.Instance.NeedsToWait = false;
	}
}
