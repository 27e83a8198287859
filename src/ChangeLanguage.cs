/*
 * Fills a popup list with every localization language. The stored language is applied on wake and
 * again whenever the iCloud-synced prefs change. On disable, the language is written back to prefs
 * only if the user picked one from the list. currentLang always mirrors the language last applied.
 */
using I2.Loc;
using UnityEngine;

public class ChangeLanguage : MonoBehaviour {
    private bool isDirty;
    private string currentLang = "English";

	private void Awake() {
        isDirty = false;
        GetStoredValue();
        PlayerPrefsAutoSyncListener.iCloudPlayerPrefsChangedEvent += OnICloudChanged;
	}

	private void OnDestroy() {
        PlayerPrefsAutoSyncListener.iCloudPlayerPrefsChangedEvent -= OnICloudChanged;
	}

    void OnICloudChanged()
    {
        GetStoredValue();
    }

    void GetStoredValue()
    {
        // The current value is the fallback, so with no stored "language" key the language stays
        // as it is, which is "English" on the first wake.
        currentLang = AISPlayerPrefs.GetString("language", currentLang);
        ChangeToLanguage(currentLang);
    }

	private void Start() {
		UIPopupList popupList = GetComponent<UIPopupList>();
        popupList.items.Clear();
        foreach(var lang in LocalizationManager.GetAllLanguages()) {
            popupList.items.Add(lang);
        }
        // The handler is hooked up before value is set, so setting the value can fire
        // OnValueChange and mark the state dirty; the next step clears that.
        EventDelegate.Add(popupList.onChange, OnValueChange);
        popupList.value = LocalizationManager.CurrentLanguage;
        // Showing the current language is no choice of the user's.
        isDirty = false;
	}

	private void OnValueChange() {
        isDirty = true;
        ChangeToLanguage(UIPopupList.current.value);
	}

    private void ChangeToLanguage(string lang)
    {
        currentLang = lang;
        LocalizationManager.CurrentLanguage = currentLang;
    }

	private void OnDisable() {
        // Saving only when dirty keeps a synced or default language from being written back as if
        // the user had chosen it.
        if (isDirty) {
            AISPlayerPrefs.SetString("language", currentLang);
        }
	}
}
