/*
 * Slides the store in and out. It rests at startingPosition. On OnDisplayStore it jumps to the
 * origin and plays its tween. On OnHideStore it reverses the tween and moves back to
 * startingPosition after the tween's duration.
 */
using UnityEngine;
using System.Collections;

public class StorePanel : MonoBehaviour
{
	private UITweener tween = null;
	[SerializeField]
	private Vector3 startingPosition = new Vector3();

	// Use this for initialization
	void Start () {
		tween = GetComponent<UITweener>();
		transform.localPosition = startingPosition;
	}

	void OnEnable() {
		Messenger.AddListener("OnHideStore", Hide);
		Messenger.AddListener("OnDisplayStore", Display);
	}

	void OnDisable() {
		Messenger.RemoveListener("OnHideStore", Hide);
		Messenger.RemoveListener("OnDisplayStore", Display);
	}
	
	public void Display() {
		transform.localPosition = Vector3.zero;
		tween.Toggle();
	}

	public void Hide() {
		tween.Toggle();
		// Waiting for the tween's duration lets the slide-out animation finish before the panel is
		// moved away.
		StartCoroutine(SendOffCamera());
	}

	private IEnumerator SendOffCamera() {
		yield return new WaitForSeconds(tween.duration);
		transform.localPosition = startingPosition;
	}
}
