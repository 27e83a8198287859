/*
 * Finds the slot object whose drag config name matches the given name, searching the UnitDragDrop
 * slots that Start caches from under this object's parent.
 */
using UnityEngine;

public class AvailableSubSet : MonoBehaviour {

	private UnitDragDrop[] slots;

	// Use this for initialization
	void Start () {
		slots = transform.parent.GetComponentsInChildren<UnitDragDrop>();
	}

	public GameObject GetUnit(string configName) {
		foreach (UnitDragDrop drag in slots) {
			if (configName.Equals(drag.config.name)) {
				return drag.gameObject;
			}
		}
		return null;
	}
}
