// Stand-in for Unity's UnityEngine.Resources and TextAsset (engine stand-in; no Unity here): assets read from EngineHost.DataPath/Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
	public class TextAsset : Object {
		internal byte[] data = new byte[0];
		public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// The same asset each time: a ScriptableObject from <path>.json, a TextAsset from any file <path>.*,
		// a registered prefab asset by name, a blank placeholder for other components and assets.
		public static Object Load(string path, Type type) {
			string key = path + "|" + type.FullName;
			Object o;
			if (cache.TryGetValue(key, out o) && o) return o;
			o = Find(path, type);
			if ((object)o != null) cache[key] = o;
			return o;
		}

		/// <summary>
		/// Finishes at once and unloads nothing; assets stay in the cache above, where Unity would
		/// free those no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }

		static Object Find(string path, Type type) {
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string dir = System.IO.Path.Combine(EngineHost.DataPath, "Resources", System.IO.Path.GetDirectoryName(path) ?? "");
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*") : new string[0];
			Array.Sort(files, StringComparer.Ordinal);
			if (typeof(ScriptableObject).IsAssignableFrom(type)) {
				string json = Array.Find(files, f => f.EndsWith(".json"));
				if (json == null) return null;
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(json))) {
					Object so = (Object)ReadValue(doc.RootElement, type);
					if (string.IsNullOrEmpty(so.objName)) so.objName = name;
					return so;
				}
			}
			if (type.IsAssignableFrom(typeof(TextAsset)) && files.Length > 0)
				return new TextAsset { objName = name, data = File.ReadAllBytes(files[0]) };
			if (type == typeof(TextAsset)) return null;
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) {
				bool component = typeof(Component).IsAssignableFrom(type);
				foreach (GameObject g in EngineHost.objects) {
					if (!g.prefabAsset || (g.objName != path && g.objName != name)) continue;
					if (!component) return g;
					Component c = g.GetComponent(type);
					if ((object)c != null) return c;
				}
				if (!component || type.IsAbstract) return null;
				// Where Unity's Resources.Load returns null when no asset exists at the path, a
				// component request here gets a new placeholder prefab holding that component.
				return EngineHost.Prefab(name).AddComponent(type);
			}
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			// Any other concrete asset type with a public parameterless constructor is created
			// blank under the requested name; Unity would return null when nothing is at the path.
			Object asset = (Object)Activator.CreateInstance(type);
			asset.objName = name;
			return asset;
		}

		// A value of type t from JSON: serialized fields by name, enums by name or number, asset references by name.
		static object ReadValue(JsonElement e, Type t) {
			if (e.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
			if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
			if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
			if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
			if (typeof(Object).IsAssignableFrom(t)) {
				if (e.ValueKind == JsonValueKind.String) return Load(e.GetString(), t);
				if (e.ValueKind != JsonValueKind.Object || !typeof(ScriptableObject).IsAssignableFrom(t)) return null;
				ScriptableObject so = ScriptableObject.CreateInstance(t);
				Fill(so, e);
				return so;
			}
			if (t.IsArray) {
				Type et = t.GetElementType();
				Array a = Array.CreateInstance(et, e.GetArrayLength());
				int i = 0;
				foreach (JsonElement x in e.EnumerateArray()) a.SetValue(ReadValue(x, et), i++);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList l = (IList)Activator.CreateInstance(t);
				foreach (JsonElement x in e.EnumerateArray()) l.Add(ReadValue(x, t.GetGenericArguments()[0]));
				return l;
			}
			if (e.ValueKind != JsonValueKind.Object) return null;
			object o = Object.New(t);
			Fill(o, e);
			return o;
		}

		static void Fill(object o, JsonElement e) {
			JsonElement v;
			foreach (FieldInfo f in Object.SerializedFields(o.GetType()))
				if (e.TryGetProperty(f.Name, out v)) f.SetValue(o, ReadValue(v, f.FieldType));
			Object uo = o as Object;
			if ((object)uo != null && e.TryGetProperty("name", out v) && v.ValueKind == JsonValueKind.String) uo.objName = v.GetString();
		}
	}
}
