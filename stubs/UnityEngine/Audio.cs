// Stand-in for Unity's AudioSource, AudioClip and AudioListener: state holders, no sound (engine stand-in; no Unity here).

namespace UnityEngine {

	public class AudioClip : Object {
		public float length = 1f;
	}

	// Playing from Play until Stop; a clip that does not loop ends after its length (in unscaled time, as audio).
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		bool playing;
		float started;

		public bool isPlaying {
			get { return playing && (loop || clip == null || (Time.realtimeSinceStartup - started) * Mathf.Abs(pitch) < clip.length); }
		}

		public void Play() { playing = true; started = Time.realtimeSinceStartup; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
		public static bool pause;
	}
}
