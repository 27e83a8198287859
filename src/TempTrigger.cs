/*
 * Logs the name of each collider that enters this object's trigger, and does nothing else.
 */
using UnityEngine;

public class TempTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other){
		Debug.Log("TempTrigger: other = " + other.name);
	}
}
