// Stand-in for NGUI 3's NGUITools helpers (not the library).
using UnityEngine;

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		if (go != null) go.SetActive(state);
	}

	public static void SetActiveChildren(GameObject go, bool state) {
		if (go == null) return;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i) SetActive(t.GetChild(i).gameObject, state);
	}

	// The first T on go or one of its parents.
	public static T FindInParents<T>(GameObject go) where T : Component {
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent) {
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// A new child of parent, on its layer, with a zero local transform.
	public static GameObject AddChild(GameObject parent) {
		GameObject go = new GameObject("GameObject");
		if (parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Plays the clip once on the audio source of the scene's AudioListener (a state holder here).
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) {
		if (clip == null || volume <= 0.01f) return null;
		AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
		if (listener == null) return null;
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}
}
