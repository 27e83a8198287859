/*
 * Step handler that clears the camera's IsDraggingUnit flag and waits for the first drag. Three
 * seconds after that drag it unsubscribes and advances. waitStarted stops later drags from
 * starting more waits.
 */
using UnityEngine;
using System.Collections;

public class TutorialUIRotate : MonoBehaviour {

	bool waitStarted;

	void OnHandleUserInput(TutorialStep step) {
		
		FingerGestures.OnDragMove += FingerGestures_OnDragMove;
		
		step.cameraController.IsDraggingUnit = false;
	}
	
	void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta) {
		
		if (waitStarted) {
			return;
		}
		
		StartCoroutine(Wait());
		
		waitStarted = true;
	}
	
	IEnumerator Wait() {
		
		// artificially extend time user has to rotate
		yield return new WaitForSeconds(3.0f);
		
		FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
		
		TutorialManager.Instance.NeedsToWait = false;
	}
}
