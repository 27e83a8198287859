// Stand-in for Unity's ParticleSystem: a state holder, no particles (engine stand-in; no Unity here).

namespace UnityEngine {

	public class ParticleSystem : Component {
		public float time;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
	}
}
