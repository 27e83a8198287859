/// <summary>
/// Tells listeners that iCloud changed the synced prefs. There is no iCloud here, so nothing
/// raises the event.
/// </summary>
public static class PlayerPrefsAutoSyncListener {
	public static event System.Action iCloudPlayerPrefsChangedEvent;
}
