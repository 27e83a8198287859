// Stand-in for Unity's Input (keys, mouse, touches) fed by the host, and KeyCode (engine stand-in; no Unity here).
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

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	// A key pressed by the host is held and "down" for the next frame, then released ("up" the frame after).
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];

		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled = true;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(ToKey(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(ToKey(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(ToKey(name)); }

		public static bool GetButton(string name) { return false; }
		public static bool GetButtonDown(string name) { return false; }
		public static bool GetButtonUp(string name) { return false; }
		public static float GetAxis(string name) { return 0f; }

		public static bool GetMouseButton(int b) { return b < 3 && mouseHeld[b]; }
		public static bool GetMouseButtonDown(int b) { return b < 3 && mouseDown[b]; }
		public static bool GetMouseButtonUp(int b) { return b < 3 && mouseUp[b]; }

		// No touch screen here.
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { throw new IndexOutOfRangeException("Index out of bounds."); }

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

		internal static void SetMouse(Vector3 pos, bool pressed) {
			mousePosition = pos;
			if (pressed && !mouseHeld[0]) mouseDown[0] = true;
			if (!pressed && mouseHeld[0]) mouseUp[0] = true;
			mouseHeld[0] = pressed;
		}

		internal static void EndFrame() {
			up.Clear();
			foreach (KeyCode k in down) { held.Remove(k); up.Add(k); }
			down.Clear();
			for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
		}

		internal static void Reset() {
			held.Clear(); down.Clear(); up.Clear();
			for (int i = 0; i < 3; i++) mouseHeld[i] = mouseDown[i] = mouseUp[i] = false;
			mousePosition = Vector3.zero;
		}
	}
}
