using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's front to PlayerPrefs. Bools are kept as 1/0 ints and a dictionary as one string of
/// "key\tvalue" lines, so its keys come back as strings. Values are stored plainly: the crypto key is
/// only kept.
/// </summary>
public static class AISPlayerPrefs {
	static string cryptoKey;

	public static void SetNewCryptoKey(string key) {
		cryptoKey = key;
	}

	public static bool HasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}

	public static int GetInt(string key, int defaultValue = 0) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static string GetString(string key, string defaultValue = "") {
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	public static bool GetBool(string key, bool defaultValue = false) {
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static Dictionary<string, string> GetDictionary(string key) {
		Dictionary<string, string> data = new Dictionary<string, string>();
		foreach (string line in PlayerPrefs.GetString(key, "").Split('\n')) {
			int tab = line.IndexOf('\t');
			if (tab >= 0) {
				data[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
		return data;
	}

	public static void SetDictionary(string key, IDictionary data) {
		StringBuilder text = new StringBuilder();
		foreach (DictionaryEntry entry in data) {
			text.Append(entry.Key).Append('\t').Append(entry.Value).Append('\n');
		}
		PlayerPrefs.SetString(key, text.ToString());
	}

	public static void DeleteKey(string key) {
		PlayerPrefs.DeleteKey(key);
	}

	public static void DeleteAll() {
		PlayerPrefs.DeleteAll();
	}

	public static void Save() {
		PlayerPrefs.Save();
	}
}
