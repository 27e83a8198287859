/*
 * On start, fades in from black. It then runs two separate timers from that moment: the camera
 * path plays after delayCamera seconds, and, if playMusic is set, the music plays after delayMusic
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class StartMovingCamera : MonoBehaviour
{
    [SerializeField] private float delayCamera;
    [SerializeField] private float delayMusic;
    [SerializeField] private CameraPathBezierAnimator cameraPath;
    [SerializeField] private bool playMusic;
    [SerializeField] private AudioSource audioSource;

    private void Start()
	{
        CameraFade.StartAlphaFade(Color.black, true, 1f, 1f);
		if (playMusic)
		{
			StartCoroutine(Sound());
		}
		StartCoroutine(Move());
	}

    private IEnumerator Move()
    {
        yield return new WaitForSeconds(delayCamera);
        cameraPath.Play();
    }
	
	private IEnumerator Sound()
	{
		yield return new WaitForSeconds(delayMusic);
		audioSource.Play();
	}
}
