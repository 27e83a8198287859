/*
 * Step handler that listens for clicks on the step's active objects. The first click clears
 * NeedsToWait and removes the listener from all of them, so one click advances exactly one step.
 */
using UnityEngine;

public class TutorialUIButton : MonoBehaviour {

	public GameObject[] actives;

	void OnHandleUserInput(TutorialStep step) {

		actives = step.actives;

		foreach (GameObject go in actives) {

			UIEventListener.Get(go).onClick += OnClick;
		}
	}

	void OnClick(GameObject go) {
		
		// stop halting tutorial process
		TutorialManager.Instance.NeedsToWait = false;

		foreach (GameObject go2 in actives) {

			UIEventListener.Get(go2).onClick -= OnClick;
		}
	}

}
