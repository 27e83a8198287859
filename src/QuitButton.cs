/*
 * Opens the assigned quit panel through UIWindow when clicked.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	[SerializeField]
	private UIPanel quitPanel;

	void OnClick() {
		UIWindow.Show(quitPanel);
	}
}
