/*
 * Keeps each level's best gold amount in AISPlayerPrefs under the level name followed by "-Gold",
 * and checks it on every LevelWon message.
 */
using UnityEngine;

public class GoldHighValue : MonoBehaviour {
	// Singleton
	public static GoldHighValue Instance { get; private set; }
	void Awake() {
		if (Instance != null) return; 
		
		Instance = this;

        Messenger<string, int>.AddListener("LevelWon", OnLevelWon);
		
	}
	void OnDestroy() {
		Messenger<string, int>.RemoveListener("LevelWon", OnLevelWon);
	}
	void OnLevelWon(string levelName, int goldAmount) {
		int existingHigh = GetHighGoldAmount(levelName);
	

		// Only a strictly higher amount is stored. With a best of 300, a win with 250 changes
		// nothing, while a win with 400 writes 400.
		if (goldAmount > existingHigh) {
            AISPlayerPrefs.SetInt(levelName+"-Gold", goldAmount);
		
		}
	}

	public int GetHighGoldAmount(string levelName) {
        return AISPlayerPrefs.GetInt(levelName + "-Gold");
	}
	
}
