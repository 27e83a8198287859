/*
 * Each time the object is enabled, it makes makeActiveAfterHide keyboard-selected one frame later.
 * That target defaults to this object. OnKeyNavigation replaces it with the object
 * AISKeyNavigation last reported as selected.
 */
using System.Collections;
using UnityEngine;


public class ResetToSelected : MonoBehaviour {
	public GameObject makeActiveAfterHide;

	void Awake () {
		if (makeActiveAfterHide == null) makeActiveAfterHide = gameObject;
	}

	void OnDestroy() {
	}

	void OnEnable() {
		TriggerMakeActive();
	}
	
	void TriggerMakeActive() {
		StartCoroutine(MakeActive());
	}

	public void OnKeyNavigation() {
		makeActiveAfterHide = AISKeyNavigation.selected;
	}
	
	IEnumerator MakeActive() {
		yield return null;
		
		MelreRex.NGUIUtilities.MakeKeyboardSelected(makeActiveAfterHide);
	}
}
