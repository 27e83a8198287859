/*
 * At start, makes the panel fully transparent, activates it and moves it to startPos, then
 * deactivates the object if startDisabled is set.
 */
using UnityEngine;

public class InitialHidden : MonoBehaviour {
	[SerializeField] private bool startDisabled;
	[SerializeField] private Vector3 startPos = Vector3.zero;

	private void Start() {
		UIPanel panel = GetComponent<UIPanel> ();
		panel.alpha = 0;

		NGUITools.SetActive(panel.gameObject, true);

		transform.localPosition = startPos;

		gameObject.SetActive(!startDisabled);
	}
}
