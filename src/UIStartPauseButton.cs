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
		// The flag is flipped, not set, so each pause has to be followed by a resume to stay in
		// step.
		_gamePaused = !_gamePaused;        
	} // function end

	void resumeGame() {
		Messenger.Broadcast("OnGameResume");
		_gamePaused = !_gamePaused;
        
	} // function end

	void OnApplicationPause(bool paused) {
		// Application pause events that arrive before Start are ignored.
		if(!_initialized)
			return;

		if(paused) {
			// Losing focus calls pauseGame even if the game is already paused, which flips
			// _gamePaused.
			pauseGame();
		} else {
			resumeGame();
		} // else
	} // function end
} // Type end
