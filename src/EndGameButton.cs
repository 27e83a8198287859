/*
 * Keeps the button's collider off until three seconds after the end-game tween finishes. After
 * that, a click broadcasts "WonLossMessageFinished".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndGameButton : MonoBehaviour {
	private void Start() {
		collider.enabled = false;
	}
	
	public void OnEndGame() {
		// Removes itself from the tween that just finished, so later plays of that tween do not
		// call it again.
		UITweener.current.RemoveOnFinished (new EventDelegate(OnEndGame));
		StartCoroutine( ActivateCollider() );
	}
	
	IEnumerator ActivateCollider() {
		float delay = 3f;
	    yield return new WaitForSeconds(delay);
		collider.enabled = true;
	}
	
	private void OnClick() {
		Messenger.Broadcast("WonLossMessageFinished");
	}
}
