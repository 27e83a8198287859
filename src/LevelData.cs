/*
 * An asset describing one level: its name, title, dungeon set and waves. A leaderboard id and a
 * store id are derived from the name, and a cached difficulty is computed from the waves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class LevelData : ScriptableObject {
	public string levelName;
	public string title;
	public string dungeonSet;
	[HideInInspector]
	public string creationName = "Level  ";
	[SerializeField]
	Wave[] waves;

	LevelDifficulty _difficulty = LevelDifficulty.Unknown;
	public string LeaderboardID {
		get {
			// Spaces become underscores, so "Level 12" gives "Level_12".
			return levelName.Replace(" ", "_");
		}
	}
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredString storeItemId {
		get {
			return LevelLookup.GetSetStoreIdFor(levelName);
		}
	}
	public LevelDifficulty Difficulty {
		get {
			// Unknown marks "not yet computed", so the wave scan runs on the first read, and again
			// on every read while it keeps yielding Unknown.
			if (_difficulty == LevelDifficulty.Unknown) {
				_difficulty = GetLevelDifficulty();
			}
			return _difficulty;
		}
	}

	LevelDifficulty GetLevelDifficulty() {
		// Get max wave LevelDifficulty
		List<int> difficulties = new List<int>();
		for (var i=0; i<waves.Length; i++) {
			difficulties.Add( (int) waves[i].difficulty );
		}
		int maxWaveDifficulty = Mathf.Max( difficulties.ToArray() );
		// Match up level difficulty
		return ConvertWaveToLevelDifficulty( (WaveDifficulty) maxWaveDifficulty );
	}

	LevelDifficulty ConvertWaveToLevelDifficulty(WaveDifficulty wave) {
		// The cast goes by numeric value, so each WaveDifficulty member must mean the same as the
		// LevelDifficulty member with the same number.
		return (LevelDifficulty) wave;
	}
}
