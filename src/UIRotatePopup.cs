/*
 * Plays every UITweener on this object backward to show the matching popup and forward to hide it.
 * Start caches the tweens and hides at once, and the popup messages are heard only while the
 * component is enabled.
 */
using UnityEngine;

public class UIRotatePopup : MonoBehaviour {

	[SerializeField]
	private GameObject popup;
	
	private UITweener[] mainTweens;

	// Use this for initialization
	void Start () {
		// Collects only tweens on this object itself, not its children.
		mainTweens = GetComponents<UITweener>();
		HidePopup();
	}
	
	void OnEnable() {
		Messenger<GameObject>.AddListener("ShowPopup", OnShowPopup);
		Messenger<GameObject>.AddListener("HidePopup", OnHidePopup);
	}
	
	void OnDisable() {
		Messenger<GameObject>.RemoveListener("ShowPopup", OnShowPopup);
		Messenger<GameObject>.RemoveListener("HidePopup", OnHidePopup);
	}

	void OnShowPopup(GameObject activePopup) {
		if (activePopup.Equals(popup)) {
			Tween(false, mainTweens);	
		}
	}
	
	void OnHidePopup(GameObject activePopup) {
		if (activePopup.Equals(popup)) {
			HidePopup();
		}
	}
	
	void HidePopup() {
		Tween(true, mainTweens);	
	}
	
	void Tween(bool forward, UITweener[] tweens) {
		for (int i = 0, imax = tweens.Length; i < imax; ++i)
		{
			UITweener t = tweens[i];
			
			t.Play(forward);
		}
	}
}
