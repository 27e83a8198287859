/*
 * Step handler for a drag-and-drop. It enables the collider tagged FullScreenCollider and listens
 * for drops there and on dropTarget. A drop on dropTarget advances the tutorial and removes both
 * listeners. Any other drop puts dragObject back under originalParent at local (0, 0, -1) so the
 * user can retry.
 */
using UnityEngine;

public class TutorialUIDrop : MonoBehaviour {
	
	[SerializeField] GameObject dragObject;
	[SerializeField] GameObject dropTarget;
	[SerializeField] GameObject originalParent;

	GameObject fullScreenCollider;

	void OnHandleUserInput(TutorialStep step) {

		// first listen for incorrect drops
		fullScreenCollider = GameObject.FindGameObjectWithTag("FullScreenCollider");
		fullScreenCollider.collider.enabled = true;

		UIEventListener.Get(fullScreenCollider).onDrop += OnDrop;
		
		// drop target (correct drop) event
		UIEventListener.Get(dropTarget).onDrop += OnDrop;
	}

	void OnDrop(GameObject target, GameObject go) {

		// target is the object that received the drop.
		if (target == dropTarget) {

			TutorialManager.Instance.NeedsToWait = false;

			UIEventListener.Get(fullScreenCollider).onDrop -= OnDrop;
			UIEventListener.Get(dropTarget).onDrop -= OnDrop;
		}
		else {
			// snap drag object back to original parent
			dragObject.transform.parent = originalParent.transform;
			dragObject.transform.localPosition = new Vector3(0.0f,0.0f,-1.0f);
		}
	}
}
