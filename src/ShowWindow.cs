/*
 * On click, or when another component sends "Show", opens the assigned window and tells it to pick
 * its initial keyboard selection, without requiring a receiver.
 */
using UnityEngine;

public class ShowWindow : MonoBehaviour {
	[SerializeField] private UIPanel window;
	[SerializeField] private bool activateBackButton;
	[SerializeField] private Collider backButton;

	private void Show() {
		UIWindow.Show(window);
		window.SendMessage("OnInitialKeyboardSelected", SendMessageOptions.DontRequireReceiver);
	}

	private void OnClick() {
		Show();
	}
}
