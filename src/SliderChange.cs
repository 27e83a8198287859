/*
 * Binds a UISlider to a stored volume percentage chosen by volumeType. Awake resolves the prefs
 * key and event name, loads the stored value (100 if none), and subscribes to slider changes and
 * iCloud prefs updates. Each slider change broadcasts the raw 0–1 value at once. The rounded
 * percent is written to prefs only in OnDisable, and only if it differs from the last known value.
 */
using UnityEngine;

public class SliderChange : MonoBehaviour {

	[SerializeField]
	private VolumeMapper.VolumeType volumeType;

	[SerializeField]
	private UILabel valueLabel;

	private string eventMessage;
	private string playerPrefsKey;
	private UISlider slider;
	private bool isDirty;
	private int currentValue;

	void Awake () {
		playerPrefsKey = VolumeMapper.GetPlayerPrefsKey(volumeType);
		eventMessage = VolumeMapper.GetEvent(volumeType);
		slider = GetComponent<UISlider>();
		GetStoredValue();
		EventDelegate.Add(slider.onChange, OnSliderChange);
		PlayerPrefsAutoSyncListener.iCloudPlayerPrefsChangedEvent += OnICloudChanged;
	}
	
	void OnDestroy() {
		PlayerPrefsAutoSyncListener.iCloudPlayerPrefsChangedEvent -= OnICloudChanged;
	}

	void GetStoredValue() {
		currentValue = AISPlayerPrefs.GetInt(playerPrefsKey, 100);
		slider.sliderValue = currentValue / 100f;
	}

	void OnDisable() {
		if (isDirty) {
			AISPlayerPrefs.SetInt(playerPrefsKey, currentValue);
		}
		isDirty = false;
	}
	
	void OnICloudChanged() {
		GetStoredValue();
	}

	int GetAsInt(float val) {
		// Maps 0–1 to a whole percent, so 0.456 becomes 46.
		return Mathf.RoundToInt(val * 100);
	}

	void OnSliderChange() {
		float value = UIProgressBar.current.value;
		int intValue = GetAsInt(value);
		valueLabel.text = string.Format("{0}%", intValue);
		broadcast(value);
		if (currentValue == intValue) {
			return;
		}
		currentValue = intValue;
		isDirty = true;
	}
	
	void broadcast(float val) {
		// Skips the broadcast when the volume type maps to an empty event name.
		if (eventMessage != string.Empty) {
			Messenger<float>.Broadcast(eventMessage, val);
		}
	}
}
