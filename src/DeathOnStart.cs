/*
 * When the listened message arrives, waits the configured number of seconds, then broadcasts
 * messageToSend to pass the event on.
 */
using UnityEngine;
using System.Collections;

public class DeathOnStart : NextUnitListener
{
    [SerializeField] private float wait;
    [SerializeField] private string messageToSend;

    protected override void OnMessage()
    {
        base.OnMessage();
        StartCoroutine(SendDeathMessage());
    }

    private IEnumerator SendDeathMessage()
    {
        yield return new WaitForSeconds(wait);
        Messenger.Broadcast(messageToSend);
    }
}
