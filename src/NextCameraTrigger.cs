/*
 * Starts the linked camera path animation when any collider enters this trigger.
 */
using UnityEngine;

public class NextCameraTrigger : MonoBehaviour 
{
    [SerializeField] private CameraPathBezierAnimator cameraPath;

    private void OnTriggerEnter(Collider other)
	{
        cameraPath.Play();
	}
}
