/*
 * Starts the linked camera path animation when FadeFinished is broadcast. It listens only while
 * this component is enabled.
 */
using UnityEngine;

public class MainTrailerFadeListener : MonoBehaviour
{
    [SerializeField] private CameraPathBezierAnimator cameraAnim;
	
    private void OnEnable () 
    {
        Messenger.AddListener("FadeFinished", OnFadeFinished);
    }
	
    private void OnDisable () 
    {
        Messenger.RemoveListener("FadeFinished", OnFadeFinished);
    }
	
    private void OnFadeFinished()
    {
        cameraAnim.Play();
    }
}
