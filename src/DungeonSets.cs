/*
 * Listens for LevelSelected from Start until destruction; the handler receives the level name and
 * does nothing with it.
 */
using UnityEngine;

public class DungeonSets : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        Messenger<string>.AddListener("LevelSelected", this.OnLevelSelected);
	}

    void OnDestroy() 
    {
        Messenger<string>.RemoveListener("LevelSelected", this.OnLevelSelected);
    }
	
    void OnLevelSelected(string levelName) 
    {
    }
}
