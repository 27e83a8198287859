/*
 * Plays every tweener on this label when news has downloaded. A click on the parent object
 * disables them all and sets the label fully opaque, so clicks on the parent, not the label
 * itself, stop the flashing.
 */
using UnityEngine;

public class NewsFlash : MonoBehaviour {
	private UITweener[] tweens;
	private UILabel label;

	private void Awake() {
		tweens = GetComponents<UITweener>();
		label = GetComponent<UILabel>();
		Messenger<string>.AddListener("NewsDownloaded", OnNewsDownloaded);
        UIEventListener.Get(transform.parent.gameObject).onClick += OnNewsClicked;
	}

	private void OnDestroy() {
		Messenger<string>.RemoveListener("NewsDownloaded", OnNewsDownloaded);
		UIEventListener.Get(transform.parent.gameObject).onClick -= OnNewsClicked;
	}

	private void OnNewsDownloaded(string text) {
		foreach(var tween in tweens) {
			// Play(true) runs each tween forward from where it stands.
			tween.Play(true);
		}
	}

	private void OnNewsClicked(GameObject caller) {
		foreach(var tween in tweens) {
			tween.enabled = false;
			label.alpha = 1.0f;
		}
	}
}
