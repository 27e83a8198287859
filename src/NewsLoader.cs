/*
 * Copies the downloaded news text into this object's label. It listens only while enabled, so news
 * that arrives while it is disabled is not shown.
 */
using UnityEngine;

public class NewsLoader : MonoBehaviour {
	private UILabel label;
	
	private void OnEnable() {
		Messenger<string>.AddListener("NewsDownloaded", OnNewsDownloaded);
	}
	
	private void OnDisable() {
		Messenger<string>.RemoveListener("NewsDownloaded", OnNewsDownloaded);
	}
	
	private void Awake() {
		label = GetComponent<UILabel>();
	}
	
	private void OnNewsDownloaded(string text) {
		label.text = text;
	}
}
