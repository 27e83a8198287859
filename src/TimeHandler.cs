/*
 * Turns Messenger game-state messages into static C# events and Time.timeScale changes. Speed is
 * an index into a table of nine scales that starts at 4 (1.0). Increase and decrease move it one
 * step within the table, and reset returns it to 4. Pause sets the scale to 0, and resume
 * reapplies the current index, so the chosen speed survives a pause.
 */
using System;
using UnityEngine;

public class TimeHandler : MonoBehaviour {

	public static event System.Action OnGameStart;
	public static event System.Action OnGamePause;
	public static event System.Action OnGameResume;
	public static event Action<bool, bool> GameSpeedChanged;
	float[] timeScales;
	int lastTimeScaleIndex;
  private int initialTimeScaleIndex;
	
	int timeScaleIndex = 4; 
	
	void Awake () {
    timeScales = new float[] {0.33f, 0.5f, 0.7f, 0.9f, 1.0f, 1.5f, 2.0f, 3.2f, 5.0f };
		// Holds the last valid index (8).
		lastTimeScaleIndex = timeScales.Length - 1;
    initialTimeScaleIndex = 4;
	}

	// broadcasts - so we can pause all objects.

	
	void OnEnable() {
		Messenger.AddListener("OnGameStart", onGameStart);
		Messenger.AddListener("OnGamePause", onGamePause);
		Messenger.AddListener("OnGameResume", onGameResume);
		Messenger.AddListener("GameSpeedDecrease", onGameSpeedDecrease);
		Messenger.AddListener("GameSpeedIncrease", onGameSpeedIncrease);
    Messenger.AddListener("GameSpeedReset", onGameSpeedReset);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("OnGameStart", onGameStart);
		Messenger.RemoveListener("OnGamePause", onGamePause);
		Messenger.RemoveListener("OnGameResume", onGameResume);
		Messenger.RemoveListener("GameSpeedDecrease", onGameSpeedDecrease);
		Messenger.RemoveListener("GameSpeedIncrease", onGameSpeedIncrease);
    Messenger.RemoveListener("GameSpeedReset", onGameSpeedReset);
	}

  private void onGameSpeedReset() {
    timeScaleIndex = initialTimeScaleIndex;
	  SetTimeScale();
  }
	void onGameStart() {
	  if (OnGameStart != null) {
	    OnGameStart();
	  }
	}
	
	void onGamePause() {
		Time.timeScale = 0.0f;
		if (OnGamePause != null) {
			OnGamePause();
		}
	}
	
	void onGameResume() {
    SetTimeScale();
		if (OnGameResume != null) {
			OnGameResume();
		}
	}

	void onGameSpeedIncrease() {
		// The += changes the field before Clamp, then the clamped value is stored, so increasing
		// at index 8 yields 9 and is clamped back to 8.
		timeScaleIndex = Mathf.Clamp(timeScaleIndex += 1, 0, lastTimeScaleIndex);
		SetTimeScale();
	}

	void onGameSpeedDecrease() {
		timeScaleIndex = Mathf.Clamp(timeScaleIndex -= 1, 0, lastTimeScaleIndex);
		SetTimeScale();
	}

	void SetTimeScale() {
		Time.timeScale = timeScales[timeScaleIndex];
		if (GameSpeedChanged != null) {
			// Listeners learn whether a further step is possible: at index 0 atMin is true, and at
			// 8 atMax is true.
			bool atMin = timeScaleIndex == 0;
			bool atMax = timeScaleIndex == lastTimeScaleIndex;
			GameSpeedChanged(atMin, atMax);
		}
	}
}
