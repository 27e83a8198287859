using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each time a mob finishes, this checks whether the level can end. If any pooled mob still carries
/// gold it stops there; otherwise it asks SceneManager to check.
/// </summary>
public class EndOfGameCheck : MonoBehaviour {

    private PathologicalGames.SpawnPool mobPool;
	private List<Transform> mobsCopy;

    void Start()
    {
        mobPool = PathologicalGames.PoolManager.Pools["mobs"];
        mobsCopy = new List<Transform>();
        Messenger.AddListener("MobDone", OnMobDone);
    }

	void OnDestroy()
	{
		Messenger.RemoveListener("MobDone", OnMobDone);
	}
	
    void OnMobDone()
    {
        // An empty pool skips the scan and goes straight to the finish check.
        if (mobPool.Count > 0)
        {
            mobsCopy.Clear();
            mobsCopy.AddRange(mobPool);
            for (int i = 0; i < mobsCopy.Count; i++) {
                MobBase mob = mobsCopy[i].GetComponent<MobBase>();
                if (mob.isCarryingGold()) return;
            }
        }
        SceneManager.Instance.CheckIfLevelFinished();
    }
}
