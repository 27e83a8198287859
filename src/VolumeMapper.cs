/*
 * Maps a volume type to its change-event name and its stored preference key by enum position; for
 * example, Music, value 1, gives "OnMusicVolumeChange" and "MusicVolume". Both lists must stay in
 * the enum's order.
 */
using System.Collections.Generic;

public static class VolumeMapper 
{
    public enum VolumeType { Master, Music, Effects };

    private static List<string> events = new List<string>() {
        "OnMasterVolumeChange",
        "OnMusicVolumeChange",
        "OnEffectsVolumeChange"
    };

    private static List<string> prefs = new List<string>() {
        "MasterVolume",
        "MusicVolume",
        "EffectsVolume"
    };

    public static string GetEvent(VolumeType vt) 
    {
        return events[ (int)vt];
    }

    public static string GetPlayerPrefsKey(VolumeType vt) 
    {
        return prefs[ (int)vt];
    }
}
