/*
 * Shows and hides one popup's UIPanel through UIWindow when ShowPopup or HidePopup names that
 * popup, and ignores messages naming other popups. MenuDialSetup deactivates the panel object and
 * enables the optional camera.
 */
using UnityEngine;

public class UIPositionPopup : MonoBehaviour {

	[SerializeField]
	private GameObject popup;
	[SerializeField]
	private Camera camera;
	[SerializeField]
	private Vector3 hiddenPosition;

	private UIPanel panel;

	void Awake () {
		panel = popup.transform.GetComponent<UIPanel>();
		Messenger<GameObject>.AddListener("ShowPopup", OnShowPopup);
		Messenger<GameObject>.AddListener("HidePopup", OnHidePopup);
		Messenger.AddListener("MenuDialSetup", OnMenuDialSetup);
		Messenger.AddListener("OnTutorialFinished", OnTutorialFinished);
	}
	
	void OnDestroy() {
		Messenger<GameObject>.RemoveListener("ShowPopup", OnShowPopup);
		Messenger<GameObject>.RemoveListener("HidePopup", OnHidePopup);
		Messenger.RemoveListener("MenuDialSetup", OnMenuDialSetup);
		Messenger.RemoveListener("OnTutorialFinished", OnTutorialFinished);
	}
	
	void OnMenuDialSetup() {
		panel.gameObject.SetActive(false);
		if (camera != null) {
			camera.enabled = true;
		}
	}
	
	void OnShowPopup(GameObject activePopup) {
		if (activePopup.Equals(popup)) {
			UIWindow.Show(panel);
		}
	}
	
	void OnHidePopup(GameObject activePopup) {
		if (activePopup.Equals(popup)) {
			UIWindow.Close();
		}
	}
	
	void OnTutorialFinished() {
		// The popup is activated briefly because the child collider search skips inactive objects
		// by default. This lets the search reach colliders under the popup, and the popup's
		// earlier active state is restored afterward.
		bool wasActive = popup.activeSelf;
		
		popup.SetActive(true);
		Collider[] colliders = GetComponentsInChildren<Collider>();
		for (int i = 0; i < colliders.Length; i++) {
			colliders[i].enabled = true;
		}
		popup.SetActive(wasActive);
	}
}
