/*
 * Turns the UIStretch on at start only when an object tagged "GlobalManager" exists.
 */
using UnityEngine;

public class StretchCheck : MonoBehaviour {
	[SerializeField] private UIStretch uiStretch;

	void Start() {
		var globalManager = GameObject.FindGameObjectWithTag("GlobalManager");
		if(globalManager != null) {
			uiStretch.enabled = true;
		}
	}
}
