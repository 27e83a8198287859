/*
 * Step handler that advances only once the user has clicked one of the step's actives and
 * DungeonSceneLoaded has arrived, in either order. The click unsubscribes from all actives and
 * starts a coroutine that checks dungeonLoaded every frame.
 */
using UnityEngine;
using System.Collections;

public class TutorialUIEnterDungeonButton : MonoBehaviour {

	public GameObject[] actives;

	bool dungeonLoaded;

	void Awake() {
			
		Messenger.AddListener("DungeonSceneLoaded",OnDungeonSceneLoaded);
	}

	void OnDungeonSceneLoaded() {

		// Set once and never cleared, so a load that happens before the click still counts.
		dungeonLoaded = true;

		// no longer needed - will be re-added
		Messenger.RemoveListener("DungeonSceneLoaded",OnDungeonSceneLoaded);
	}

	void OnHandleUserInput(TutorialStep step) {
		
		actives = step.actives;
		
		foreach (GameObject go in actives) {
			
			UIEventListener.Get(go).onClick += OnClick;
		}
	}

	void OnClick(GameObject go) {

		foreach (GameObject go2 in actives) {

			UIEventListener.Get(go2).onClick -= OnClick;
		}

		StartCoroutine(WaitForDungeonLoaded());
	}

	IEnumerator WaitForDungeonLoaded() {

		while (!dungeonLoaded) {
			yield return null;
		}

		TutorialManager.Instance.NeedsToWait = false;
	}
}
