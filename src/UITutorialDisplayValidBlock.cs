/*
 * Shows this object's renderer on ShowValidBlock and hides it on HideValidBlock. It starts hidden
 * from Start.
 */
using UnityEngine;

public class UITutorialDisplayValidBlock : MonoBehaviour {
	private void Start () {
		OnHideValidBlock();
	}
	
	/// <summary>
	/// Listeners follow the enabled state, so a disabled block ignores both messages.
	/// </summary>
	private void OnEnable() {
		Messenger.AddListener("ShowValidBlock", OnShowValidBlock);
		Messenger.AddListener("HideValidBlock", OnHideValidBlock);
	}
	
	private void OnDisable() {
		Messenger.RemoveListener("ShowValidBlock", OnShowValidBlock);
		Messenger.RemoveListener("HideValidBlock", OnHideValidBlock);
	}

	private void OnShowValidBlock() {
		renderer.enabled = true;
	}
	
	private void OnHideValidBlock() {
		renderer.enabled = false;
	}
}
