/*
 * Each time its object is enabled, broadcasts its four inspector flags. These set the back
 * button's collider and key binding, and the keyboard and collider of whatever listens for the two
 * option messages, to this screen's values.
 */
using UnityEngine;

public class EscapeHandler : MonoBehaviour {
	[SerializeField] private bool backButtonColliderEnabled;
    [SerializeField]
    private bool backButtonKeyboardEnabled;
    [SerializeField]
    private bool optionsColliderEnabled;
    [SerializeField] private bool optionsKeyboardEnabled;

	private void OnEnable() {
		NotifyEscapeHandler();
	}

	private void NotifyEscapeHandler() {
		// DONT_REQUIRE_LISTENER lets the broadcast go out with no subscriber, so a screen can
		// enable even when no back button or options control is listening.
		Messenger<bool>.Broadcast("EnableBackButton", backButtonColliderEnabled, MessengerMode.DONT_REQUIRE_LISTENER);
        Messenger<bool>.Broadcast("EnableBackButtonKeyboard", backButtonKeyboardEnabled, MessengerMode.DONT_REQUIRE_LISTENER);
		Messenger<bool>.Broadcast("OptionKeyboardActive", optionsKeyboardEnabled, MessengerMode.DONT_REQUIRE_LISTENER);
		Messenger<bool>.Broadcast("OptionColliderActive", optionsColliderEnabled, MessengerMode.DONT_REQUIRE_LISTENER);
	}
}
