using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// can send along a start up message
/// gameobject activeSelf used to determine if listener is on
/// then calls StartUp() publicly available on listener component
public class StartupManager : MonoBehaviour {

	[SerializeField]
	private List<GameObject> startupListeners;
	[SerializeField]
	private float delay = 0.1f;
	
	void Initialize () {
		startupListeners = new List<GameObject>();
	}

	// some other object should register themselves for the loading process to start
	public void AddGameObject(GameObject go)	{
		if (startupListeners == null) {
			Initialize ();
		}
		startupListeners.Add(go);
	}

	public void ClearGameObjects() {
		Initialize ();
	}

	void Start () {
		if (startupListeners == null) {
			Initialize ();
		}
		StartLoading ();
	}

	void StartLoading() {
		StartCoroutine (StartUp());
	}

	IEnumerator StartUp () {
		// Null entries are skipped without a delay; each listed object must carry a
		// StartupListener or GetComponent returns null and StartUp throws. Objects that register
		// while the sequence waits are started in their turn.
		for (int i = 0; i < startupListeners.Count; i++) {
			GameObject go = startupListeners[i];
			if (go != null){
				go.GetComponent<StartupListener>().StartUp();
				yield return new WaitForSeconds(delay);
			}
		}
		// Destroying the manager ends the sequence, so objects added after this point are never
		// started.
		Destroy (gameObject);
	}
}
