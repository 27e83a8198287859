/*
 * Runs one wave from a spawn point. Start polls until the dungeon object exists, then asks the
 * Seeker for a path from enterPosition to the scene's gold position and keeps it. When TimeHandler
 * signals game start, it waits delay seconds and, unless LevelFinished has arrived, takes a
 * GroupSpawner from the spawners pool. It hands that spawner the wave, exit, MobCounter and path.
 * MobCounter reads the wave through GetWave, and GetActiveMobConfigs tallies the wave's mobs by
 * unit name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using PathologicalGames;

[RequireComponent(typeof(MobCounter))]
[RequireComponent(typeof(Seeker))]
public class WaveSpawner : MonoBehaviour
{
    [SerializeField]
    List<Wave> waves;

    [SerializeField]
    Wave wave;

    [SerializeField] float delay;
    [SerializeField] float timeBetweenWaves;
    [SerializeField] Transform spawnPrefab;
    [SerializeField] Vector3 enterPosition;
    [SerializeField] Vector3 exitPosition;

    bool _levelFinished;

    MobCounter mobCounter;
    Seeker seeker;
    Path path;

    void Awake()
    {
        Messenger.AddListener("LevelFinished", OnLevelFinished);
        TimeHandler.OnGameStart += OnGameStart;
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("LevelFinished", OnLevelFinished);
        TimeHandler.OnGameStart -= OnGameStart;

        ReleasePath();
    }

    // Use this for initialization
    void Start()
    {
        mobCounter = GetComponent<MobCounter>();
        seeker = GetComponent<Seeker>();
        StartCoroutine(SetPath());
    }

    IEnumerator SetPath()
    {
        bool dungeonLoaded = false;
        // Polls every 0.2 s until an object exists at that hierarchy path.
        while( !dungeonLoaded )
        {
            yield return new WaitForSeconds(.2f);
            GameObject dungeon = GameObject.Find("Static objects/Dungeon");
            dungeonLoaded = dungeon != null;
        }
        seeker.StartPath(enterPosition, SceneManager.Instance.goldPosition, OnPathCompleted);
    }

    void OnPathCompleted(Path p)
    {
        // Releases any held path first; a path with an error is neither stored nor claimed.
        ReleasePath();
        if( !p.error )
        {
            path = p;
            // Claim registers this object as a user of the pooled path; ReleasePath, called again
            // in OnDestroy, gives it back.
            path.Claim(this);
        }
    }

    void ReleasePath()
    {
        if( path != null )
        {
            path.Release(this);
        }
    }

    public Wave GetWave()
    {
        return wave;
    }

    public void SetSpawnPrefab(Transform prefab)
    {
        spawnPrefab = prefab;
    }

    void OnLevelFinished()
    {
        _levelFinished = true;
    }

    void OnGameStart()
    {
        StartCoroutine(spawn());
    }

    IEnumerator spawn()
    {
        yield return new WaitForSeconds(delay);
        // A LevelFinished message that arrives during the delay cancels the spawn.
        if( !_levelFinished )
        {
            // The pool sends OnSpawned during Spawn, so the GroupSpawner is reset before
            // Initialize gives it this wave's data.
            Transform spawner = PoolManager.Pools["spawners"].Spawn(spawnPrefab, enterPosition, Quaternion.identity);
            GroupSpawner groupSpawner = spawner.GetComponent<GroupSpawner>();
            groupSpawner.Initialize(wave, exitPosition, mobCounter, path);
            groupSpawner.StartSpawning();
        }
    }

    public List<PreSpawnInfo> GetActiveMobConfigs()
    {
        List<PreSpawnInfo> result = new List<PreSpawnInfo>();

        List<Group> groups = wave.groups;
        for( int i = 0; i < groups.Count; i++ )
        {
            List<MobConfig> members = groups[i].members;
            for( int j = 0; j < members.Count; j++ )
            {
                BaseConfig c = members[j];

                string cName = c.unitName;
                // Matched by unitName, so configs that share a name are counted under the first
                // one seen.
                int index = result.FindIndex(item => item.name == cName);
                PreSpawnInfo info;
                if( index < 0 )
                {
                    info = new PreSpawnInfo(cName, c);
                    result.Add(info);
                }
                else
                {
                    // The list returns a copy of the struct, so the copy is incremented and
                    // written back. Example: members A, B, A give [A×2, B×1].
                    info = result[index];
                    info.AddCount();
                    result[index] = info;
                }
            }
        }

        return result;
    }

}
