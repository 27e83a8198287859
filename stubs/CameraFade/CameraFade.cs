// Stand-in for the CameraFade script (replacement: nothing is drawn; the fade colour is kept and the callback runs on time).
using System;
using System.Collections;
using UnityEngine;

public class CameraFade : MonoBehaviour {
	static CameraFade instance;

	// The overlay colour now; alpha 0 is clear, 1 fully covers the view.
	public Color fadeColor = new Color(0f, 0f, 0f, 0f);

	public static CameraFade Instance {
		get {
			if (instance == null) instance = new GameObject("CameraFade").AddComponent<CameraFade>();
			return instance;
		}
	}

	public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay) {
		StartAlphaFade(newScreenOverlayColor, isFadeIn, fadeDuration, fadeDelay, null);
	}

	// A fade in starts covered and clears; a fade out starts clear and covers; then onFadeFinish runs.
	public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay, Action onFadeFinish) {
		CameraFade fade = Instance;
		fade.StopAllCoroutines();
		fade.StartCoroutine(fade.Fade(newScreenOverlayColor, isFadeIn ? 1f : 0f, isFadeIn ? 0f : 1f, fadeDuration, fadeDelay, onFadeFinish));
	}

	IEnumerator Fade(Color color, float from, float to, float duration, float delay, Action onFadeFinish) {
		fadeColor = new Color(color.r, color.g, color.b, from);
		if (delay > 0f) yield return new WaitForSeconds(delay);
		for (float t = 0f; t < duration; t += Time.deltaTime) {
			fadeColor.a = Mathf.Lerp(from, to, t / duration);
			yield return null;
		}
		fadeColor.a = to;
		if (onFadeFinish != null) onFadeFinish();
	}
}
