/*
 * Forwards each ResetCameraPositionEvent to the serialized controller's ResetCamera, but only
 * while this component is enabled.
 */
using UnityEngine;

public class TutorialResetCamera : MonoBehaviour {

	[SerializeField] CameraController cameraController;
	
	void OnEnable() {
		
		ResetCameraPosition.ResetCameraPositionEvent += Reset;
	}
	
	void OnDisable() {
		
		ResetCameraPosition.ResetCameraPositionEvent -= Reset;
	}

	void Reset() {
		cameraController.ResetCamera();
	}
}
