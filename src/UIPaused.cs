/*
 * Shows this object only while the game is paused. Awake subscribes and then hides it; the
 * listeners stay registered while it is inactive, so OnGamePause can reactivate it.
 */
using UnityEngine;

public class UIPaused : MonoBehaviour {

	void Awake() {
        Messenger.AddListener("OnGamePause", this.onGamePause);
        Messenger.AddListener("OnGameResume", this.onGameResume);
        this.onGameResume();
	} // function end

	void OnDestroy() {
        Messenger.RemoveListener("OnGamePause", this.onGamePause);
        Messenger.RemoveListener("OnGameResume", this.onGameResume);
	} // function end
    void onGamePause() {       
        gameObject.SetActive(true);
    }

    void onGameResume() {      
        gameObject.SetActive(false);
    } // function end
} // class end
