/*
 * When display is set, waits for the "OnGameStart" message and then starts five endless
 * coroutines. They log once per frame and every 0.05, 0.1, 0.2 and 0.5 seconds, so their
 * interleaving in the log shows how frames and WaitForSeconds line up. They run until this object
 * is deactivated or destroyed.
 */
using UnityEngine;
using System.Collections;

public class TestTiming : MonoBehaviour {
	public bool display;
	
	void Start () {
		if (display){
			// The listener is registered only in Start, so changing display afterwards has no
			// effect.
			Messenger.AddListener("OnGameStart", onGameStart);
		}
	}

	void onGameStart(){
		StartCoroutine(TestFrame());
		StartCoroutine(Test01());
		StartCoroutine(Test02());
		StartCoroutine(Test05());
		StartCoroutine(Test25());
	}
	
	IEnumerator TestFrame () {
		while(true){
			Debug.Log("frame fired");
			// yield return null resumes on the next frame.
			yield return null;
		}
	}

	IEnumerator Test01 () {
		while(true){
			Debug.Log("++ .1 fired");
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	IEnumerator Test02 () {
		while(true){
			Debug.Log("-- .2 fired");
			yield return new WaitForSeconds(0.2f);
		}
	}	

	IEnumerator Test05 () {
		while(true){
			Debug.Log("== .05 fired");
			yield return new WaitForSeconds(0.05f);
		}
	}	
	
	IEnumerator Test25 () {
		while(true){
			Debug.Log("** .5 fired");
			yield return new WaitForSeconds(0.5f);
		}
	}

}
