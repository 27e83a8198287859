// Stand-in for the Game Center plug-in's GameCenterSingleton and Unity's SocialPlatforms.TimeScope (no Game Center here: never signed in).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SocialPlatforms {
	public enum TimeScope { Today, Week, AllTime }
}

public class GameCenterSingleton {
	static GameCenterSingleton instance;

	public static GameCenterSingleton Instance {
		get {
			if (instance == null) instance = new GameCenterSingleton();
			return instance;
		}
	}

	// Raised after each ReportScore with whether it was sent (never, here).
	public event Action<bool> ReportScoreEvent;

	// Every score the game tried to report, with its leaderboard id; all were refused.
	public readonly List<KeyValuePair<string, long>> RefusedScores = new List<KeyValuePair<string, long>>();

	public void Initialize() {
		Debug.Log("GameCenter: no Game Center here, the user is not signed in");
	}

	public bool IsUserAuthenticated() {
		return false;
	}

	public void ShowLeaderboardUI(string leaderboardID, UnityEngine.SocialPlatforms.TimeScope timeScope) {
		Debug.Log("GameCenter: not signed in, leaderboard " + leaderboardID + " not shown");
	}

	public void ReportScore(long score, string leaderboardID) {
		RefusedScores.Add(new KeyValuePair<string, long>(leaderboardID, score));
		Debug.Log("GameCenter: not signed in, score " + score + " for " + leaderboardID + " not sent");
		if (ReportScoreEvent != null) ReportScoreEvent(false);
	}
}
