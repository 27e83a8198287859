/*
 * Sends OnStartFighting to this object's scripts after a random delay of 0.1 to 1.9 seconds from
 * start.
 */
using UnityEngine;
using System.Collections;

public class FightOnStart : MonoBehaviour
{
	private void Start()
	{
        StartCoroutine(SendFightMessage());
	}

    private IEnumerator SendFightMessage()
    {
        // The integer Random.Range excludes its maximum, so this gives 1 to 19 tenths of a second.
        var wait = Random.Range(1, 20) / 10f;
        yield return new WaitForSeconds(wait);
        SendMessage("OnStartFighting");
    }

}
