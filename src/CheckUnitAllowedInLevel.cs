/*
 * Destroys the whole object if its name isn't allowed in the level, else only this component.
 */
using UnityEngine;

public class CheckUnitAllowedInLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!AvailableUnitsForLevel.Instance.IsUnitAllowed(name)) {
			Destroy(gameObject);
		} else {
			Destroy(this);
		}
	}
}
