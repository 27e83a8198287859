/*
 * Toggles a back button's click collider and key binding when the "EnableBackButton" and
 * "EnableBackButtonKeyboard" messages arrive. On click it turns both off before stepping back one
 * window, so they stay off until a sender turns them on again.
 */
using UnityEngine;

[RequireComponent(typeof (UIKeyBinding))]
public class BackButton : MonoBehaviour {
	private UIKeyBinding keybinding;

	private void Awake() {
		keybinding = GetComponent<UIKeyBinding>();
		// The collider is switched off before subscribing, so the button takes no clicks until
		// some sender broadcasts true for it.
		OnEnableBackButton(false);
		Messenger<bool>.AddListener("EnableBackButton", OnEnableBackButton);
        Messenger<bool>.AddListener("EnableBackButtonKeyboard", OnEnableBackButtonKeyboard);
	}

	private void OnDestroy() {
		Messenger<bool>.RemoveListener("EnableBackButton", OnEnableBackButton);
        Messenger<bool>.RemoveListener("EnableBackButtonKeyboard", OnEnableBackButtonKeyboard);
	}

	private void OnEnableBackButtonKeyboard(bool value)
	{
		keybinding.enabled = value;
	}

	private void OnEnableBackButton(bool value) {
		collider.enabled = value;
	}

	private void OnClick() {
		collider.enabled = false;
        keybinding.enabled = false;
		UIWindow.GoBack();
	}
}
