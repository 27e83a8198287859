/*
 * Receives OnLog messages sent to this object and prints them only when showLog is set.
 */
using UnityEngine;

public class Logger : MonoBehaviour {

	public bool showLog = false;

	void OnLog(string msg) {
		if ( showLog) {
			Debug.Log( msg);
		}
	}
}
