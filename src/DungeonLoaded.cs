/*
 * Keeps this object's collider off until DungeonSceneLoaded arrives, then enables it and sets
 * every UIButton on the object back to the Normal state.
 */
using UnityEngine;

public class DungeonLoaded : MonoBehaviour {
	
	void Awake() {
		collider.enabled = false;
		Messenger.AddListener("DungeonSceneLoaded", OnDungeonSceneLoaded);
	}
	
	void OnDestroy() {
		Messenger.RemoveListener("DungeonSceneLoaded", OnDungeonSceneLoaded);
	}
	
	void OnDungeonSceneLoaded() {
		collider.enabled = true;
		var buttons = GetComponents<UIButton>();
		for (int i = 0; i < buttons.Length; ++i) {
			buttons[i].state = UIButtonColor.State.Normal;
		}
	}
	
	// Use this for initialization
	void Start () {
		collider.enabled = false;
	}
}
