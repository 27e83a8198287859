/*
 * A singleton store window that survives scene loads when persistent is set.
 */
using UnityEngine;

public class StoreWindow : SingletonMonoBehaviour<StoreWindow> {
	public bool persistent = false;
	
	// Use this for initialization
	private void AwakeSingleton () {
		if(persistent) {
			DontDestroyOnLoad(gameObject);
		}
	}
}
