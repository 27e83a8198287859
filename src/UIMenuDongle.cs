/*
 * Raises NewSpriteEvent with the colliding object each time a different collider enters its
 * trigger. Colliders tagged "DragArea" are ignored. Its own collider stays off until
 * "MenuDialSetup" arrives while it is enabled.
 */
using System;
using UnityEngine;

public class UIMenuDongle : MonoBehaviour {
	private Collider currentSprite;

	private void Awake() {
		collider.enabled = false;
	}

	private void OnEnable() {
        Messenger.AddListener("MenuDialSetup", OnMenuDialSetup);
	}

	private void OnDisable() {
        Messenger.RemoveListener("MenuDialSetup", OnMenuDialSetup);
    }

    private void OnMenuDialSetup() 
    {
        collider.enabled = true;
    }

	public event Action<GameObject> NewSpriteEvent;
	private void OnTriggerEnter(Collider other) {
		if(other.CompareTag("DragArea"))
			return;

		// Only a change of collider fires the event, so re-entering the last reported collider
		// sends nothing.
		if(other != currentSprite) {
			currentSprite = other;
			FireEvent(other.gameObject);
		}
	}

	private void FireEvent(GameObject go) {
		if(NewSpriteEvent != null)
			NewSpriteEvent(go);
	}
}
