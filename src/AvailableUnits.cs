/*
 * Finds the child object whose UnitConfigHolder config name equals the given name, searching
 * holders cached once in Start, and returns null when none matches.
 */
using UnityEngine;

public class AvailableUnits : MonoBehaviour {
	private UnitConfigHolder[] units;
	
	// Use this for initialization
	void Start () {
		units = gameObject.GetComponentsInChildren<UnitConfigHolder>();
	}
	
	public GameObject GetUnit(string name) {
		foreach (UnitConfigHolder config in units) {
			if (name.Equals(config.config.name)) {
				return config.gameObject;
			}
		}
		return null;
	}
}
