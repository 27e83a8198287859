/*
 * Scales to the screen's pixel size at Start and, when clicked, broadcasts both unit and save
 * deselection.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(Screen.width, Screen.height, 1);
	}
	
	void OnClick() {
		Messenger.Broadcast("UnitDeSelect");
		Messenger.Broadcast("SaveDeSelect");
	}
}
