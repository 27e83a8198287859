/*
 * When a fade finishes, this removes the audio listener and source from its children and enables
 * or disables the child camera according to activeOnFade.
 */
using UnityEngine;

public class AfterFadeListener : MonoBehaviour {

    [SerializeField]
    private bool activeOnFade = true;
	
	void OnEnable()
	{
		Messenger.AddListener("FadeFinished", OnFadeFinished);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("FadeFinished", OnFadeFinished);
	}
	
	void OnFadeFinished()
	{
		AudioListener listener = GetComponentInChildren<AudioListener>();
		if (listener != null)
		{
			Destroy(listener);
		}
		
		AudioSource source = GetComponentInChildren<AudioSource>();
		if (source != null)
		{
			Destroy(source);
		}
		
		Camera cam = GetComponentInChildren<Camera>();
		cam.enabled = activeOnFade;
	}
}
