/*
 * Keeps the ShowTips preference and its check sprite in step, reloading both when iCloud prefs
 * change. With no stored key, tips count as on. Each click flips the value and saves it
 * immediately.
 */
using UnityEngine;

public class ToggleTips : MonoBehaviour {

	[SerializeField]
	private UISprite check;
	
	private bool showTips;
	
	void Awake() {
		GetStoredValue();
		PlayerPrefsAutoSyncListener.iCloudPlayerPrefsChangedEvent += OnICloudChanged;
	}
	
	void OnDestroy() {
		PlayerPrefsAutoSyncListener.iCloudPlayerPrefsChangedEvent -= OnICloudChanged;
	}
	
	void OnICloudChanged() {
		GetStoredValue();
	}
	
	void GetStoredValue() {
		if (!AISPlayerPrefs.HasKey("ShowTips")) {
			showTips = true;
		} else {
			UpdateShowTips(AISPlayerPrefs.GetBool("ShowTips"));
		}
	}
	
	void UpdateShowTips(bool value) {
		showTips = value;
		check.enabled = showTips;
	}

	void OnClick() {
		UpdateShowTips(!showTips);
		StoreValue();
	}

	void StoreValue() {
		AISPlayerPrefs.SetBool("ShowTips", showTips);
	}
}
