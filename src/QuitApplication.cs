/*
 * Hides itself on iPhone builds. A click quits the application or, with quitOnClick off, goes back
 * one window.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour {

	[SerializeField]
	private bool quitOnClick;
	
	void Awake() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive(false);
		}
	}
	
	void OnClick() {
		if(quitOnClick) {
			Application.Quit();
		} else {
			UIWindow.GoBack();
		}
	}
}
