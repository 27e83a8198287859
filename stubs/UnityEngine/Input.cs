// Stand-in for Unity's Input (keys) fed by the host, and KeyCode (engine stand-in; no Unity here).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, KeypadEnter = 271,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
	}

	// A key pressed by the host is held and "down" for the next frame, then released; a key the host holds stays
	// held until it lets go.
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), kept = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(ToKey(name)); }
		// Unity's default "Horizontal" and "Vertical" axes (arrows and WASD), without smoothing: -1, 0 or 1.
		public static float GetAxis(string name) {
			if (name == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
			if (name == "Vertical") return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
			return 0f;
		}

		static float Axis(KeyCode key, KeyCode other) { return GetKey(key) || GetKey(other) ? 1f : 0f; }

		// Unity's key names: "a", "1", "up", "left shift", "space", "escape", "return", "f1"...
		static KeyCode ToKey(string name) {
			string n = name.Replace(" ", "").ToLowerInvariant();
			switch (n) {
			case "up": return KeyCode.UpArrow;
			case "down": return KeyCode.DownArrow;
			case "left": return KeyCode.LeftArrow;
			case "right": return KeyCode.RightArrow;
			case "enter": return KeyCode.KeypadEnter;
			case "leftctrl": return KeyCode.LeftControl;
			case "rightctrl": return KeyCode.RightControl;
			}
			if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
			KeyCode k;
			if (Enum.TryParse(n, true, out k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		// Host side.
		internal static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }

		internal static void HoldKey(KeyCode key, bool hold) {
			if (hold) { PressKey(key); kept.Add(key); }
			else { kept.Remove(key); held.Remove(key); }
		}

		internal static void EndFrame() {
			foreach (KeyCode k in down) if (!kept.Contains(k)) held.Remove(k);
			down.Clear();
		}

		internal static void Reset() {
			held.Clear(); down.Clear(); kept.Clear();
		}
	}
}
