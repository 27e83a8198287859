/*
 * On its first frame, this broadcasts its own camera as "CreateModelCameras" and then removes
 * itself, so the broadcast happens once.
 */
using UnityEngine;

public class CreateCameraBroadcaster : MonoBehaviour {
	
	void OnEnable()
	{
		Messenger.AddListener("EnterDungeonFadeComplete", OnEnterDungeonClick);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("EnterDungeonFadeComplete", OnEnterDungeonClick);
	}
	
	void OnEnterDungeonClick()
	{
	}

	void Update()
	{
		Messenger<Camera>.Broadcast("CreateModelCameras", camera);
		Destroy(this);
	}
}
