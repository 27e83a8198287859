/*
 * Destroys this object when FadeFinished is broadcast, listening only while the component is
 * enabled.
 */
using UnityEngine;

public class DeleteAfterDungeon : MonoBehaviour {

	void OnEnable() {
		Messenger.AddListener("FadeFinished", OnFadeFinished);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("FadeFinished", OnFadeFinished);
	}
	
	void OnFadeFinished() {
		Destroy(gameObject);
	}
}
