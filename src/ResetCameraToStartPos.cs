/*
 * Snaps the object back to the position it had at Start whenever OnUpdateDescription is broadcast,
 * as UnitDescription does on press; the text passed is ignored.
 */
using UnityEngine;

public class ResetCameraToStartPos : MonoBehaviour {
	
	private Vector3 startPosition;
	
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	void OnEnable () {
		Messenger<string>.AddListener("OnUpdateDescription", OnUpdateDescription);
	}
	
	void OnDisable()
	{
		Messenger<string>.RemoveListener("OnUpdateDescription", OnUpdateDescription);
	}
	
	void OnUpdateDescription(string text)
	{
		transform.position = startPosition;
	}
}
