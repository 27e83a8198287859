using UnityEngine;

/// <summary>
/// The first click starts the game. Later clicks switch between pause and resume.
/// </summary>
public class UIStartPauseButton : MonoBehaviour {
	
	bool _initialized = false;
	bool _gameStarted = false;
	bool _gamePaused = false;

    public bool GameStarted {
        get { return _gameStarted; }
    }

    public bool GamePaused {
        get { return _gamePaused; }
    }

	void Start() {
		_initialized = true;
	} // function end	

	void OnClick() {        
		if(!_gameStarted) {
			startGame();
		} else {
			if(_gamePaused) {
				resumeGame();
			} else {
				pauseGame();
                BroadcastMessage("ShowAdNow");
			} // else end
		} // if else
	} // function end

	void startGame() {
		Messenger.Broadcast("OnGameStart");
		_gameStarted = true;
        
	} // function end

	void pauseGame() {
		Messenger.Broadcast("OnGamePause");
		// The flag is set, not flipped, so a pause of a paused game leaves it paused.
		_gamePaused = true;        
	} // function end

	void resumeGame() {
		Messenger.Broadcast("OnGameResume");
		_gamePaused = false;
        
	} // function end

	void OnApplicationPause(bool paused) {
		// Application pause events that arrive before Start, or before the game has started, are
		// ignored.
		if(!_initialized || !_gameStarted)
			return;

		if(paused) {
			// Losing focus calls pauseGame even if the game is already paused; coming back
			// resumes it.
			pauseGame();
		} else {
			resumeGame();
		} // else
	} // function end
} // Type end
