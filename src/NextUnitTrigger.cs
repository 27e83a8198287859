/*
 * Broadcasts the configured message when any collider enters, reaching every NextUnitListener
 * subscribed to that name.
 */
using UnityEngine;

public class NextUnitTrigger : MonoBehaviour
{
    [SerializeField] private string message;

	private void OnTriggerEnter(Collider other)
	{
        Messenger.Broadcast(message);
	}
}
