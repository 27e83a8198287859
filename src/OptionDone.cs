/*
 * Options Done button that stays inert until OptionColliderActive switches its collider and key
 * binding. A click may resume the game, disables the button again, goes back one window and may
 * broadcast OnHideOptions.
 */
using UnityEngine;

public class OptionDone : MonoBehaviour {

	public bool resumeGameOnClick;
	public bool fireHideEvent;
	private UIKeyBinding keybinding;

	void Awake() {
		keybinding = GetComponent<UIKeyBinding>();
		keybinding.enabled = false;
		collider.enabled = false;
		// Replaces whatever value the inspector set.
		resumeGameOnClick = true;
		Messenger<bool>.AddListener("OptionColliderActive", OnOptionColliderActive);
	}
	
	void OnDestroy() {
		Messenger<bool>.RemoveListener("OptionColliderActive", OnOptionColliderActive);
	}
	
	void OnOptionColliderActive(bool active) {
		collider.enabled = active;
		keybinding.enabled = active;
	}
	
	void OnClick() {
		if (resumeGameOnClick) {
			Messenger.Broadcast("OnGameResume");
		}
		keybinding.enabled = false;
		collider.enabled = false;
		UIWindow.GoBack();
		if (fireHideEvent) {
			Messenger.Broadcast("OnHideOptions");
		}
	}
}
