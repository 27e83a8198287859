/*
 * Broadcasts messageToSend when this object's movement finishes.
 */
using UnityEngine;

public class RangeCombatTrigger : MonoBehaviour
{
    [SerializeField] private string messageToSend;
    
    private void OnFinishedMoving()
    {
        Messenger.Broadcast(messageToSend);
    }
}
