/*
 * Base for scripted units. At Start it subscribes OnMessage to the configured message name and
 * caches the transform and rigidbody for subclasses, then unsubscribes when the object is
 * destroyed.
 */
using UnityEngine;

public class NextUnitListener : MonoBehaviour
{
    [SerializeField] private string message;
    
    protected Transform _transform;
    protected Rigidbody _rigidbody;
    
    /// <summary>
    /// Overrides must call base.Start, or the message is never heard and _transform and _rigidbody
    /// stay null.
    /// </summary>
    protected virtual void Start ()
    {
        Messenger.AddListener(message, OnMessage);
        _transform = transform;
        _rigidbody = GetComponent<Rigidbody>();
    }

    // A listener gone with its scene hears no more messages.
    protected virtual void OnDestroy ()
    {
        Messenger.RemoveListener(message, OnMessage);
    }

    protected virtual void OnMessage()
    {
    }
}
