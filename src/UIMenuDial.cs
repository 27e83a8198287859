/*
 * Resets the dial's local rotation to zero on the OnGroundMenuShown and OnMinionSelected messages
 * that UIPopupMenu broadcasts.
 */
using UnityEngine;
using PathologicalGames;

public class UIMenuDial : MonoBehaviour {
	public virtual void AssignSelections(BaseConfig[] configs) {}

	void OnGroundMenuShown(Vector3 arg) {
		transform.localEulerAngles = Vector3.zero;
	}

	void OnMinionSelected(GameObject arg) {
		transform.localEulerAngles = Vector3.zero;
	}
}
