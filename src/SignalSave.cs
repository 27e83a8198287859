/*
 * A click broadcasts SaveSelect, which puts storage buttons into save mode and starts their flash.
 */
using UnityEngine;

public class SignalSave : MonoBehaviour {
	
	void OnClick()
	{
		Messenger.Broadcast("SaveSelect");
	}
}
