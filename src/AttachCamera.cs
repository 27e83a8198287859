using UnityEngine;

/// <summary>
/// Script to attach the camera to the player
/// </summary>

public class AttachCamera : MonoBehaviour
{
    private Transform myTransform;

    public Transform target;
    public Vector3 offset = new Vector3(0.0f, 5.0f, -5.0f);

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }


    /// <summary>
    /// Follows at a fixed world offset, 5 up and 5 back by default, and does not turn with the
    /// target.
    /// </summary>
    void FixedUpdate()
    {
        // Check that the target is not null to avoid null reference
        if (target != null)
        {
            myTransform.position = target.position + offset;

            //LOOK AT TARGET
            myTransform.LookAt(target.position, Vector3.up);
        }
    }
}
