/*
 * When FadeFinished is broadcast while this component is enabled, sets the global time scale to
 * the configured value (default 0.5), slowing all scaled time.
 */
using UnityEngine;

public class SetTimeScale : MonoBehaviour
{
    [SerializeField] private float timeScale = 0.5f;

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
        Time.timeScale = timeScale;
	}
}
