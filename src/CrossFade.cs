/*
 * Runs a camera cross-fade when the done button is clicked, but only once the dungeon scene has
 * reported that it loaded. Start subscribes to both the load message and the button's click. The
 * click starts DoFade, which checks the load flag once per frame until it is set. DoFade then
 * collects the tagged cameras, fades from them to the main camera, broadcasts the finished message
 * and turns the collected cameras off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrossFade : MonoBehaviour {
	public float fadeTime = 2.0f;
	public string message = "FadeFinished";
	public GameObject doneButton;
	
	public Camera mainCamera;
	public Camera[] guiCameras;
	
	private bool dungeonLoaded;
	
	void FindCameras(List<Camera> cameras, string tag)
	{
		GameObject[] GameObjects = GameObject.FindGameObjectsWithTag(tag);
		for (int i=0 ; i < GameObjects.Length; i++)
		{
			if (GameObjects[i].camera == null) 
			{
				continue;
			}
			cameras.Add(GameObjects[i].camera);
		}
	}
	
	void Start() {
		Messenger.AddListener("DungeonSceneLoaded", OnDungeonSceneLoaded);
		UIEventListener.Get(doneButton).onClick += OnClick;
	}
	
	void OnDungeonSceneLoaded() {
		dungeonLoaded = true;
		Messenger.RemoveListener("DungeonSceneLoaded", OnDungeonSceneLoaded);
	}
	
	void OnClick(GameObject caller) {
		StartCoroutine(DoFade());
	}
	
	IEnumerator DoFade() {
		// we can't fade until we're sure the level is loaded
		while (!dungeonLoaded) {
			yield return null;
		}

		List<Camera> cameras = new List<Camera>();
		FindCameras(cameras, "CrossFadeCamera");
		FindCameras(cameras, "BackgroundImageCamera");
		guiCameras = cameras.ToArray();
		
		GameObject mainCameraGO = GameObject.Find("Cameras");
		// Takes the first camera under the Cameras object, inactive ones included.
		mainCamera = mainCameraGO.GetComponentsInChildren<Camera>(true)[0];
		
		Messenger.Broadcast("EnterDungeonClick");
		yield return StartCoroutine(ScreenWipe.use.CrossFadePro(guiCameras,mainCamera, fadeTime));
		Messenger.Broadcast(message);
		foreach (Camera cam in guiCameras) {
			cam.enabled = false;
		}
	}
}
