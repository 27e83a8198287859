// Stand-in for Audio Toolkit's AudioController and AudioObject (replacement: state only, no sound here).
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController> {
	// Played sounds last this long (seconds of unscaled time); there are no clips to measure here.
	public float soundLength = 2f;

	float globalVolume = 1f;
	readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	AudioObject currentMusic;

	protected override void AwakeSingleton() {
		// The game's AudioController is persistent: music carries on across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	public static AudioObject Play(string audioID) {
		AudioController c = Instance;
		return c == null ? null : c.Create(audioID, false);
	}

	// Music loops until other music replaces it.
	public static AudioObject PlayMusic(string audioID) {
		AudioController c = Instance;
		if (c == null) return null;
		if (c.currentMusic != null) c.currentMusic.Stop();
		c.currentMusic = c.Create(audioID, true);
		return c.currentMusic;
	}

	public static AudioObject GetCurrentMusic() {
		AudioController c = Instance;
		return c == null ? null : c.currentMusic;
	}

	public static void SetGlobalVolume(float volume) {
		AudioController c = Instance;
		if (c != null) c.globalVolume = volume;
	}

	public static float GetGlobalVolume() {
		AudioController c = Instance;
		return c == null ? 0f : c.globalVolume;
	}

	public static void SetCategoryVolume(string category, float volume) {
		AudioController c = Instance;
		if (c != null) c.categoryVolumes[category] = volume;
	}

	// A category never set plays at full volume.
	public static float GetCategoryVolume(string category) {
		AudioController c = Instance;
		float v;
		return c != null && c.categoryVolumes.TryGetValue(category, out v) ? v : 1f;
	}

	AudioObject Create(string audioID, bool loop) {
		GameObject go = new GameObject("AudioObject " + audioID);
		go.transform.parent = transform;
		AudioObject a = go.AddComponent<AudioObject>();
		a.Begin(audioID, loop ? -1f : soundLength);
		Debug.Log("Audio: play " + audioID);
		return a;
	}
}

public class AudioObject : MonoBehaviour {
	public string audioID { get; private set; }
	public float volume = 1f;

	float length, played, fadeTime, fadeLeft;
	bool playing;

	internal void Begin(string id, float seconds) {
		audioID = id;
		length = seconds;
		playing = true;
	}

	public bool IsPlaying() {
		return playing;
	}

	// Lowers the volume to 0 over fadeOutLength seconds, then stops.
	public void FadeOut(float fadeOutLength) {
		if (fadeOutLength <= 0f) { Stop(); return; }
		fadeTime = fadeLeft = fadeOutLength;
	}

	public void Stop() {
		if (!playing) return;
		playing = false;
		Destroy(gameObject);
	}

	void Update() {
		if (!playing) return;
		// Sounds play and fade on unscaled time, as audio does while the game is paused.
		float dt = EngineHost.FrameTime;
		played += dt;
		if (fadeLeft > 0f) {
			fadeLeft -= dt;
			volume = Mathf.Max(0f, fadeLeft / fadeTime);
			if (fadeLeft <= 0f) { Stop(); return; }
		}
		if (length >= 0f && played >= length) Stop();
	}
}
