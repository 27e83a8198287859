/*
 * Stores the level entries assigned in the inspector and finds an entry by name with a linear
 * scan. Both names are lowercased first, so "tutorial" matches "Tutorial".
 */
using UnityEngine;

[System.Serializable]
public class GameLevelsMetaData : ScriptableObject {
	[SerializeField]
	LevelData[] levelData;

	public LevelDifficulty GetDifficulty(string name) {
		for (var i=0; i<levelData.Length; i++) {
			LevelData level = levelData[i];
			if(name.ToLower() == level.levelName.ToLower()) {
				return level.Difficulty;
			}
		}
		// Unknown is also the not-found result, so a missing name and a level whose difficulty
		// resolves to Unknown look the same to callers.
		return LevelDifficulty.Unknown;
	}

	public LevelData GetLevelData(string name) {
		for (var i=0; i<levelData.Length; i++) {
			LevelData level = levelData[i];
			if(name.ToLower() == level.levelName.ToLower()) {
				return level;
			}
		}
		return null;
	}

}
