/*
 * A click disables every camera in myCamera and enables every camera in otherCamera; a camera
 * listed in both ends up enabled.
 */
using UnityEngine;

public class TransparencyToggle : MonoBehaviour {
	[SerializeField] Camera[] myCamera;
	[SerializeField] Camera[] otherCamera;

	void OnClick(){
		foreach (Camera cam in myCamera) {
			cam.enabled = false;
		}
		foreach (Camera cam in otherCamera) {
			cam.enabled = true;	
		}
	}
}
