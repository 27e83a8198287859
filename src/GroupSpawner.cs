/*
 * Spawns a wave's mobs from pools, group by group, at its own position. WaveSpawner takes it from
 * a pool, calls Initialize with the wave, exit point, counter and path, and then calls
 * StartSpawning. The coroutine walks each group's members with random gaps and gives every mob the
 * shared counter, exit and path. It stops early once the LevelFinished message arrives.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using Pathfinding;

public class GroupSpawner : MonoBehaviour
{
    Wave wave;
    Vector3 _position;
    Vector3 _exitPosition;
    MobCounter mobCounter;
    Path path;

    bool _levelFinished;

    public void Initialize(Wave w, Vector3 exitPosition, MobCounter counter, Path p)
    {
        wave = w;
        _exitPosition = exitPosition;
        mobCounter = counter;
        path = p;
    }

    // pool manager callback
    void OnSpawned()
    {
        // Runs on reuse from the pool: it clears the previous wave's references and captures the
        // spawn point that every mob of this run appears at.
        wave = null;
        _exitPosition = Vector3.zero;
        mobCounter = null;
        _position = transform.position;
    }

    void OnEnable()
    {
        Messenger.AddListener("LevelFinished", OnLevelFinished);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("LevelFinished", OnLevelFinished);
    }

    void OnLevelFinished()
    {
        _levelFinished = true;
    }

    public void StartSpawning()
    {
        StartCoroutine(spawn());
    }

    IEnumerator spawn()
    {
        List<Group> groups = wave.groups;

        int groupCnt = 0;
        int maxGroupCnt = groups.Count;
        while( groupCnt < maxGroupCnt )
        {
            Group group = groups[groupCnt];

            int memberCnt = 0;
            int maxMemberCnt = group.members.Count;
            while( memberCnt < maxMemberCnt )
            {
                // Checked before each member, so a finished level stops spawning within one member
                // gap.
                if( _levelFinished )
                {
                    break;
                }

                MobConfig config = group.members[memberCnt];
                Transform prefab = config.unitPrefab;

                SpawnPool pool = PoolManager.Pools[config.groupName];
                Transform newMob = pool.Spawn(prefab, _position, Quaternion.identity);
                // Example: unitName "Orc", group "A", third member gives "Orc A-2".
                newMob.name = string.Format("{0} {1}-{2}", config.unitName, group.name, memberCnt );

                MobBase mobBase = newMob.GetComponent<MobBase>();
                mobBase.OnMobSpawn(mobCounter, _exitPosition, path);

                memberCnt++;

                // The gap follows every member, including the last one of a group.
                float spawnTime = Random.Range(group.minTimeBetweenMembers, group.maxTimeBetweenMembers);
                yield return new WaitForSeconds(spawnTime);
            }

            // Carries the inner break outward, so no further groups start.
            if( _levelFinished )
            {
                break;
            }

            groupCnt++;

            // Waits the wave's maximum group gap every time, including after the last group.
            yield return new WaitForSeconds(wave.maxTimeBetweenGroups);

        }
    }

}
