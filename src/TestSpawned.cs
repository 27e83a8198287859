/*
 * Logs whenever the pool sends OnSpawned to this object.
 */
using UnityEngine;

public class TestSpawned : MonoBehaviour
{
    void OnSpawned()
    {
        Debug.Log("%%%%% In TestSpawned OnSpawned");
    }
}
