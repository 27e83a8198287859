/*
 * Spawns each config in mobs once, in order, from its pool at this position, spaced by spawnTime.
 * Spawning waits while canSpawn is false: SeekerHandler's gold-path event sets it, and
 * UnitScheduler's repath event clears it. Each mob is sent OnMobSpawn, OnSetSeekerHandler and
 * StartMainLoop, in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class Spawner : MonoBehaviour
{
    public BaseConfig[] mobs = null;
    public float spawnTime = 0;

    int count = 0;
    int maxCount = 20;
    bool canSpawn;
    Vector3[] _pathToGold;

    SeekerHandler seekerHandler;

    void Awake()
    {
        seekerHandler = GetComponent<SeekerHandler>();
        seekerHandler.GoldPathingCompleteEvent += OnGoldPathingComplete;

        // Replaces the default 20, so the loop covers exactly the entries in mobs.
        maxCount = mobs.Length;
    }

	// Use this for initialization
	void Start ()
    {
        UnitScheduler.RepathEvent += MeleeRepath;
	    StartCoroutine(spawn());
	}

    void OnDestroy()
    {
        UnitScheduler.RepathEvent -= MeleeRepath;
    }

    void MeleeRepath()
    {
        canSpawn = false;
    }

    void OnGoldPathingComplete(Vector3[] p)
    {
        _pathToGold = p;
        canSpawn = true;
    }
	
	IEnumerator spawn()
    {
        while( count < maxCount )
        {
            // Polls each frame until a gold path has completed since the last repath.
            while( !canSpawn )
            {
                yield return null;
            }

            BaseConfig config = mobs[count];
            Transform prefab = config.unitPrefab;

            SpawnPool pool = PoolManager.Pools[config.groupName];
            Transform newMob = pool.Spawn(prefab, transform.position, Quaternion.identity);
            newMob.name = string.Format("{0} {1}", newMob.name, count);

            newMob.SendMessage("OnMobSpawn");
            newMob.SendMessage("OnSetSeekerHandler", seekerHandler);
            newMob.SendMessage("StartMainLoop");


            count++;

            yield return new WaitForSeconds(spawnTime);
        }
    }

}
