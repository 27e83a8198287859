/*
 * On "OnDisplayOptions", closes the top window only when that window is this object's panel.
 * Opening options therefore dismisses this panel only while it is the one showing. The current
 * window and the panel name are logged on every message.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class CloseOnOption : MonoBehaviour {

	private UIPanel panel;
	
	private void Awake() {
		panel = GetComponent<UIPanel> ();
		Messenger.AddListener("OnDisplayOptions", OnDisplayOptions);
	}

	private void OnDestroy() {
		Messenger.RemoveListener("OnDisplayOptions", OnDisplayOptions);
	}

	private void OnDisplayOptions() {
		Debug.Log(string.Format("(**(** OnDisplayOptions: current: {0} :: panel: {1}",
            UIWindow.current, panel.name));
		if(UIWindow.current == panel) {
            Debug.Log("** Calling close from " + panel.name);
			UIWindow.Close();
		}
	}
}
