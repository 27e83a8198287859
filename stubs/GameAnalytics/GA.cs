// Stand-in for the GameAnalytics Unity SDK (GA namespace, GA_Error): nothing is sent, events are recorded and logged.
using System.Collections.Generic;
using UnityEngine;

public class GA_Error {
	// Same order as AnalyticsManager.Severity, which is cast to it by value.
	public enum SeverityType { critical, error, warning, info, debug }
}

namespace GA {
	public class GAEvent {
		public string category;
		public string eventID;
		public float? value;
		public Vector3? position;
		public string area;

		public override string ToString() {
			return string.Format("GA {0} [{1}] {2}{3}{4}", category, area, eventID,
				value.HasValue ? " = " + value.Value : "", position.HasValue ? " at " + position.Value : "");
		}
	}

	public static class API {
		// Every event sent, in order; a test clears it with API.Events.Clear().
		public static readonly List<GAEvent> Events = new List<GAEvent>();

		static void Record(GAEvent e) {
			e.area = SettingsGA.CustomArea;
			Events.Add(e);
			Debug.Log(e.ToString());
		}

		public static class Design {
			public static void NewEvent(string eventName) {
				Record(new GAEvent { category = "design", eventID = eventName });
			}

			public static void NewEvent(string eventName, float eventValue) {
				Record(new GAEvent { category = "design", eventID = eventName, value = eventValue });
			}

			public static void NewEvent(string eventName, float eventValue, Vector3 trackPosition) {
				Record(new GAEvent { category = "design", eventID = eventName, value = eventValue, position = trackPosition });
			}
		}

		public static class Error {
			public static void NewEvent(GA_Error.SeverityType severity, string message) {
				Record(new GAEvent { category = "error:" + severity, eventID = message });
			}
		}
	}

	public static class SettingsGA {
		public static string CustomArea { get; private set; }

		public static void SetCustomArea(string customArea) {
			CustomArea = customArea;
			Debug.Log("GA area: " + customArea);
		}
	}
}
