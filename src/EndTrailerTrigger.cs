/*
 * Broadcasts EndTrailer whenever any collider enters this trigger, with no filter on the collider.
 */
using UnityEngine;

public class EndTrailerTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
    {
        Messenger.Broadcast("EndTrailer");
    }
}
