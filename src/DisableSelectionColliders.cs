/*
 * Once EnterDungeonClick is broadcast, turns off every collider under this object, inactive
 * children included, so none of them receive clicks.
 */
using UnityEngine;

public class DisableSelectionColliders : MonoBehaviour {
	
	void OnEnable() {
		Messenger.AddListener("EnterDungeonClick", OnEnterDungeonClick);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("EnterDungeonClick", OnEnterDungeonClick);
	}

	void OnEnterDungeonClick() {
		Collider[] colliders = GetComponentsInChildren<Collider>(true);
		for (int i = 0; i < colliders.Length; i++) {
			colliders[i].enabled = false;
		}
	}
}
