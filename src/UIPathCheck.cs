/*
 * Checks whether every spawner of the chosen type, found at start by the "MobSpawner" or
 * "MinionSpawner" tag, has a path to a given world point. OnWorldPointCalculated queues one path
 * request per spawner. Half a second later, the combined result is sent as an "OnPathCheck"
 * message to this object's scripts.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class UIPathCheck : MonoBehaviour
{
    public enum SpawnerType {MobSpawner, MinionSpawner};

    public SpawnerType spawnerType = SpawnerType.MobSpawner;

    private List<Vector3> _startLocations;
    private Seeker _seeker;
    private bool _isPathPossible;
    private int _count;
    private int _startLocationCount;

    void Start()
    {
        _seeker = gameObject.AddComponent<Seeker>();

        string tag = "MobSpawner";
        if(spawnerType == SpawnerType.MinionSpawner)
        {
            tag = "MinionSpawner";
        }
        GameObject[] gos = GameObject.FindGameObjectsWithTag(tag);

        _startLocations = new List<Vector3>( gos.Length );
        foreach(GameObject go in gos)
        {
            _startLocations.Add(go.transform.position);
        }

        _startLocationCount = _startLocations.Count;
    }

    void OnWorldPointCalculated( Vector3 worldPoint)
    {
        _isPathPossible = true;
        _count = 0;

        foreach(Vector3 start in _startLocations)
        {
            // Each check is a path of its own: one Seeker would cancel the earlier ones.
            AstarPath.StartPath(ABPath.Construct(start, worldPoint, OnPathComplete));
        }
        StartCoroutine( WaitForPathing() );
    }

    void OnPathComplete(Path p)
    {
        _count++;
        // One failed path keeps the flag false for the rest of the check.
        _isPathPossible = _isPathPossible && !p.error;
    }

    IEnumerator WaitForPathing()
    {
        yield return new WaitForSeconds(0.5f);

        // True only if every path arrived and none failed. With 3 spawners and one failed path the
        // result is false. With no spawners, _count 0 equals 0 and the result is true.
        bool result = _isPathPossible && _count == _startLocationCount;
        // SendMessage calls OnPathCheck on every script on this object; by default it logs an
        // error if no script has that method.
        SendMessage("OnPathCheck", result);
    }
}
