/*
 * Sends OnStartFighting to this object's scripts once its movement finishes.
 */
using UnityEngine;

public class FightOnStopped : MonoBehaviour
{
    private void OnFinishedMoving()
    {
        SendMessage("OnStartFighting");
    }
}
