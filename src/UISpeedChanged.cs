/*
 * Pops up a label saying the speed went up or down: each speed message sets the text and plays the
 * scale tween forward. When onShowFinished is then called, a coroutine waits 1.5 times the tween's
 * delay and plays it back, e.g. a delay of 2 gives 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class UISpeedChanged : MonoBehaviour {

	private UILabel label;
	private TweenScale tween;
	private bool showing;

	// Use this for initialization
	void Start () {
		label = GetComponentInChildren<UILabel>();
		tween = GetComponent<TweenScale>();
		tween.Play(false);
		showing = false;
	}

	void OnEnable() {
		Messenger.AddListener("GameSpeedDecrease", onGameSpeedDecrease);
		Messenger.AddListener("GameSpeedIncrease", onGameSpeedIncrease);
	} // function end

	void OnDisable() {
		Messenger.RemoveListener("GameSpeedDecrease", onGameSpeedDecrease);
		Messenger.RemoveListener("GameSpeedIncrease", onGameSpeedIncrease);
	} // function end

	void updateLabel(string msg) {
		label.text = msg;
		showing = true;
		tween.Play(true);
	} // function end

	void onShowFinished() {
		// showing makes the return start only once per message, since it is cleared right after.
		if(showing)
			StartCoroutine(tweenBack());
		showing = false;
	} // function end

	IEnumerator tweenBack() {
		yield return new WaitForSeconds(tween.delay*1.5f);
		tween.Play(false);
	} // function end

	void onGameSpeedDecrease() {
		updateLabel("Speed decreased");
	} // function end

	void onGameSpeedIncrease() {
		updateLabel("Speed increased");
	} // function end
} // class end
