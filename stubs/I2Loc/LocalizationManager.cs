// Stand-in for I2 Localization (I2.Loc LocalizationManager and Localize; replacement reading Resources/I2Languages.txt).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace I2.Loc {
	// The data file is tab separated: a header "Term<TAB>English<TAB>French...", then one term a line.
	public static class LocalizationManager {
		static List<string> languages;
		static Dictionary<string, string[]> terms;
		static string currentLanguage;

		static void Load() {
			if (languages != null) return;
			languages = new List<string>();
			terms = new Dictionary<string, string[]>();
			TextAsset asset = Resources.Load("I2Languages") as TextAsset;
			if (asset == null) {
				Debug.LogError("I2 Localization: Resources/I2Languages not found");
				return;
			}
			string[] lines = asset.text.Replace("\r", "").Split('\n');
			string[] header = lines[0].Split('\t');
			for (int i = 1; i < header.Length; i++) languages.Add(header[i]);
			for (int i = 1; i < lines.Length; i++) {
				string[] cells = lines[i].Split('\t');
				if (cells[0].Length > 0) terms[cells[0]] = cells;
			}
			currentLanguage = languages.Count > 0 ? languages[0] : null;
		}

		public static List<string> GetAllLanguages() {
			Load();
			return new List<string>(languages);
		}

		// Setting an unknown language is ignored; a change relocalizes every Localize in the scene.
		public static string CurrentLanguage {
			get { Load(); return currentLanguage; }
			set {
				Load();
				if (!languages.Contains(value)) {
					Debug.LogWarning("I2 Localization: no language " + value);
					return;
				}
				if (value == currentLanguage) return;
				currentLanguage = value;
				foreach (Object o in Object.FindObjectsOfType(typeof(Localize))) ((Localize)o).OnLocalize();
			}
		}

		// The term in the current language; null when the term or its translation is missing.
		public static string GetTermTranslation(string term) {
			Load();
			string[] cells;
			if (term == null || !terms.TryGetValue(term, out cells)) return null;
			int column = languages.IndexOf(currentLanguage) + 1;
			return column > 0 && column < cells.Length && cells[column].Length > 0 ? cells[column] : null;
		}
	}

	// Puts its term's translation on the UILabel beside it when enabled and when the language
	// changes; the optional callback (a method name on a target) may first change MainTranslation.
	public class Localize : MonoBehaviour {
		public static string MainTranslation;

		public string Term;
		public MonoBehaviour callbackTarget;
		public string callbackMethod;

		void OnEnable() {
			OnLocalize();
		}

		public void SetTerm(string primary, string secondary) {
			Term = primary;
			OnLocalize();
		}

		public void OnLocalize() {
			if (string.IsNullOrEmpty(Term)) return;
			MainTranslation = LocalizationManager.GetTermTranslation(Term);
			if (callbackTarget != null && !string.IsNullOrEmpty(callbackMethod)) {
				MethodInfo m = callbackTarget.GetType().GetMethod(callbackMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(callbackTarget, null);
			}
			UILabel label = GetComponent<UILabel>();
			if (label != null && MainTranslation != null) label.text = MainTranslation;
		}
	}
}
