// Stand-in for Unity's UnityEngine.PlayerPrefs (engine stand-in; no Unity here): kept in memory, saved as JSON to EngineHost.PlayerPrefsFile.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { data[key] = value; }
		public static void SetFloat(string key, float value) { data[key] = value; }
		public static void SetString(string key, string value) { data[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return data.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return data.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return data.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static void DeleteKey(string key) { data.Remove(key); }
		public static void DeleteAll() { data.Clear(); }

		// File layout: {"int": {key: n}, "float": {key: x}, "string": {key: s}}.
		public static void Save() {
			string file = EngineHost.PlayerPrefsFile;
			// With no PlayerPrefsFile set, values live only in memory for this run; Unity always
			// writes them to its own storage.
			if (file == null) return;
			Dictionary<string, Dictionary<string, object>> doc = new Dictionary<string, Dictionary<string, object>> {
				{ "int", new Dictionary<string, object>() }, { "float", new Dictionary<string, object>() }, { "string", new Dictionary<string, object>() } };
			foreach (KeyValuePair<string, object> kv in data)
				doc[kv.Value is int ? "int" : kv.Value is float ? "float" : "string"][kv.Key] = kv.Value;
			File.WriteAllText(file, JsonSerializer.Serialize(doc));
		}

		internal static void LoadFile() {
			string file = EngineHost.PlayerPrefsFile;
			if (file == null || !File.Exists(file)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file))) {
				JsonElement section;
				if (doc.RootElement.TryGetProperty("int", out section)) foreach (JsonProperty p in section.EnumerateObject()) data[p.Name] = p.Value.GetInt32();
				if (doc.RootElement.TryGetProperty("float", out section)) foreach (JsonProperty p in section.EnumerateObject()) data[p.Name] = p.Value.GetSingle();
				if (doc.RootElement.TryGetProperty("string", out section)) foreach (JsonProperty p in section.EnumerateObject()) data[p.Name] = p.Value.GetString();
			}
		}

		internal static void Clear() { data.Clear(); }
	}
}
