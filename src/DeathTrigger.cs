/*
 * When the listened message arrives, waits waitTime seconds, broadcasts messageToSend, then sends
 * OnKillEnemy to this object's own scripts.
 */
using UnityEngine;
using System.Collections;

public class DeathTrigger : NextUnitListener
{
    [SerializeField] private string messageToSend;
    [SerializeField] private float waitTime = 3f;

    protected override void OnMessage()
    {
        base.OnMessage();
        StartCoroutine(Kill());
    }

    private IEnumerator Kill()
	{
        yield return new WaitForSeconds(waitTime);
        Messenger.Broadcast(messageToSend);
		SendMessage("OnKillEnemy");
	}
}
