/*
 * At Start, adds the UITweener of each object tagged CrossFadeCamera to tweeners. A click
 * broadcasts EnterDungeonClick and runs no fade itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrossFadeNGUI : MonoBehaviour {
	public float fadeTime = 2.0f;
	public string message = "FadeFinished";
	public Camera mainCamera;
	public List<UITweener> tweeners;
	
	void Start() {
		GameObject[] GameObjects = GameObject.FindGameObjectsWithTag("CrossFadeCamera");
		
		foreach(GameObject go in GameObjects) {
			UITweener tw = go.GetComponent<UITweener>();
			if (tw != null) {
				tweeners.Add(tw);
			}
		}
	}
	
	// Called via UIButton
	void OnClick() {
		Messenger.Broadcast("EnterDungeonClick");
	}
}
