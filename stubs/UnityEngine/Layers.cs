// Stand-in for Unity's LayerMask; layer names come from the project's ProjectSettings/Layers.txt ("index name" a line) (engine stand-in; no Unity here).
using System.IO;

namespace UnityEngine {

	public struct LayerMask {
		[SerializeField] int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int mask) { LayerMask m = new LayerMask(); m.m_Mask = mask; return m; }

		static string[] names;
		static string namesPath;

		/// <summary>
		/// Layer names come from a text file and are reread only when its path changes; Unity
		/// instead takes them from the project's tag manager settings.
		/// </summary>
		static string[] Names {
			get {
				string path = System.IO.Path.Combine(EngineHost.DataPath, "ProjectSettings", "Layers.txt");
				if (names != null && path == namesPath) return names;
				names = new string[32];
				namesPath = path;
				names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						string l = line.Trim();
						int sp = l.IndexOf(' ');
						int index;
						if (sp > 0 && int.TryParse(l.Substring(0, sp), out index) && index >= 0 && index < 32) names[index] = l.Substring(sp + 1).Trim();
					}
				}
				return names;
			}
		}

		public static int NameToLayer(string layerName) {
			string[] n = Names;
			for (int i = 0; i < 32; i++) if (n[i] == layerName) return i;
			return -1;
		}
	}
}
