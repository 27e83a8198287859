/*
 * Listens for FadeFinished only while the component is enabled.
 */
using UnityEngine;

public class DeleteAfterSelectionFade : MonoBehaviour {

	void OnEnable() {
		Messenger.AddListener("FadeFinished", OnFadeFinished);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("FadeFinished", OnFadeFinished);
	}
	
	void OnFadeFinished() {
	}
}
