/*
 * On OnFireAmmo, activates this object and broadcasts boltAmmo.
 */
using UnityEngine;

public class RangeAmmoListener : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	
	}

	private void OnFireAmmo()
	{
	    gameObject.active = true;
		Messenger.Broadcast("boltAmmo");
	}
}
