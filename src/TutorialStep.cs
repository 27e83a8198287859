/*
 * Holds one tutorial step's settings, which TutorialManager reads. HandleUserInput sends
 * OnHandleUserInput with this step to every component on the same GameObject, which is how handler
 * scripts attached beside a step receive control.
 */
using UnityEngine;

public class TutorialStep : MonoBehaviour {

	public bool hideDescription;
	public string description;
	public Vector3 descriptionPosition;
	public float descriptionTime;

	public int descriptionWidth = 200;

	public bool hidePointer;
	public Vector3 pointerPosition;
	public Vector3 pointerRotation;
	public float pointerTime;

	public GameObject[] actives;

	public CameraController cameraController;

	public void HandleUserInput() {

		SendMessage("OnHandleUserInput", this);
	}
}
