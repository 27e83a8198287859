/*
 * Hides this object once DungeonSceneLoaded is broadcast, listening only while it is enabled.
 */
using UnityEngine;

public class DungeonLoadProgress : MonoBehaviour {

	void OnEnable () {
		Messenger.AddListener("DungeonSceneLoaded", OnDungeonSceneLoaded);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("DungeonSceneLoaded", OnDungeonSceneLoaded);
	}
	
	void OnDungeonSceneLoaded() {
		gameObject.SetActive(false);
	}
}
