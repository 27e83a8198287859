// Stand-in for Unity's legacy Animation, AnimationState and AnimationClip: state holders whose time runs on game time (engine stand-in; no Unity here).
using System.Collections.Generic;

namespace UnityEngine {

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object {
		public float length = 1f;
		public WrapMode wrapMode;
	}

	// A clip's playing state; any clip name gets one, with the clip's length or a 1 second placeholder.
	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1f, weight;
		public WrapMode wrapMode;
		internal WrapMode playWrapMode;
		bool m_Enabled;
		float m_Time, m_Since;

		public float length { get { return clip != null ? clip.length : 1f; } }

		public bool enabled {
			get { return m_Enabled; }
			set { if (value != m_Enabled) { m_Time = time; m_Since = Time.time; m_Enabled = value; } }
		}

		public float time {
			get { return m_Enabled ? m_Time + (Time.time - m_Since) * speed : m_Time; }
			set { m_Time = value; m_Since = Time.time; }
		}


		internal bool IsPlaying {
			get { return m_Enabled && (playWrapMode == WrapMode.Loop || playWrapMode == WrapMode.PingPong || playWrapMode == WrapMode.ClampForever || time < length); }
		}
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					s = new AnimationState { name = name };
					if (clip != null && clip.name == name) s.clip = clip;
					states[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying {
			get { foreach (AnimationState s in states.Values) if (s.IsPlaying) return true; return false; }
		}

		public bool IsPlaying(string name) {
			AnimationState s;
			return states.TryGetValue(name, out s) && s.IsPlaying;
		}

		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// The mode is ignored and every state is stopped, where Unity's StopSameLayer stops only
		/// clips on the same layer; the result is always true, where Unity gives false when no clip
		/// can be played.
		/// </summary>
		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer) {
			AnimationState s = this[name];
			Stop();
			s.playWrapMode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : s.clip != null ? s.clip.wrapMode : WrapMode.Default;
			s.time = 0f;
			s.weight = 1f;
			s.enabled = true;
			return true;
		}

		// No blending here: the new clip takes over at once; a clip already playing goes on.
		public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) {
			if (!IsPlaying(name)) Play(name, mode);
		}

		public void Stop() { foreach (AnimationState s in states.Values) Stop(s); }
		public void Stop(string name) { AnimationState s; if (states.TryGetValue(name, out s)) Stop(s); }
		static void Stop(AnimationState s) { s.enabled = false; s.time = 0f; s.weight = 0f; }
	}
}
