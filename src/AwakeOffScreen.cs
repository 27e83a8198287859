/*
 * Moves the object to a serialized position as soon as it awakes.
 */
using UnityEngine;

public class AwakeOffScreen : MonoBehaviour
{
    [SerializeField]
    private Vector3 offscreenPos;

    void Awake()
    {
        transform.position = offscreenPos;
    }
}
