using UnityEngine;

/// <summary>
/// Sets the visuals for one half of the start/pause button. The Start half is visible while the
/// game is paused or not yet started, and the Pause half is visible while it runs.
/// </summary>
public class UIStartPauseButtonToggle : MonoBehaviour {
	
	public enum StartPause {
		Start = 0,
		Pause = 1
	} // enum end	
	
	[SerializeField]
	private StartPause type;
	[UnityEngine.SerializeField] private GameObject pressedGO;
	[UnityEngine.SerializeField] private GameObject unPressedGO;
		
	void Start() {
		// set initiat state of pressed and unpressed
		// to work around the issue with _startpause button
		// being not synced properly with when tapping on it first
		UIStartPauseButton parent = NGUITools.FindInParents<UIStartPauseButton>(this.gameObject);
		// Press events come from the parent button, because that is the object that takes the
		// input.
		UIEventListener.Get(parent.gameObject).onPress += this.OnPress;
		OnPress(null, false);
        // Calling onGamePause at the start shows the Start half and hides the Pause half before
        // the game begins.
        onGamePause();
	} // function end
    void OnEnable() {
        Messenger.AddListener("OnGameStart", this.onGameStart);
        Messenger.AddListener("OnGamePause", this.onGamePause);
        Messenger.AddListener("OnGameResume", this.onGameResume);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("OnGameStart", this.onGameStart);
        Messenger.RemoveListener("OnGamePause", this.onGamePause);
        Messenger.RemoveListener("OnGameResume", this.onGameResume);
    }

    void onGameStart()
    {
        bool enable = this.type == StartPause.Pause;
        NGUITools.SetActive(this.unPressedGO, enable);
    }

    void onGamePause() {
        bool enable = this.type == StartPause.Start;
        NGUITools.SetActive(this.unPressedGO, enable);
    } // function end

    void onGameResume() {
        bool enable = (this.type == StartPause.Start) ? false : true;
        NGUITools.SetActive(this.unPressedGO, enable);
    } // function end

	void OnPress(GameObject go, bool pressed) {		
		// The pressed and unpressed visuals are only switched for the half that is currently
		// shown. A hidden half stays hidden.
		if (this.unPressedGO.activeSelf || this.pressedGO.activeSelf) {	
			NGUITools.SetActive(this.unPressedGO, !pressed);
			NGUITools.SetActive(this.pressedGO, pressed);
		} // if end
	} // function end	
} // Type end
