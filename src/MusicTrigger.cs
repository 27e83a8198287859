/*
 * When any collider enters, fades the given audio source to silence and fades the screen to black.
 * The main camera is disabled once the screen fade completes.
 */
using UnityEngine;
using System.Collections;

public class MusicTrigger : MonoBehaviour
{
    enum Fade
    {
        In, Out
    }

    [SerializeField] private AudioSource audio;
    [SerializeField] private float fadeTime;

    private void OnTriggerEnter(Collider other)
    {
        StartCoroutine(FadeAudio(fadeTime, Fade.Out));
        FadeCamera(fadeTime, Fade.Out);
    }

    private IEnumerator FadeAudio(float timer, Fade fadeType)
    {
        var start = fadeType == Fade.In ? 0.0f : 1.0f;
        var end = fadeType == Fade.In ? 1.0f : 0.0f;
        var i = 0.0f;
        // step is the fraction covered per second. With fadeTime 2, i grows by 0.5 per second, so
        // the volume falls from 1 to 0 over about 2 seconds.
        var step = 1.0f / timer;
        while (i <= 1.0)
        {
            i += step * Time.deltaTime;
            audio.volume = Mathf.Lerp(start, end, i);
            yield return null;
        }
    }

    private void FadeCamera(float timer, Fade fadeType)
    {
        CameraFade.StartAlphaFade(Color.black, false, 2f, timer * 0.8f, TurnOffCamera);
    }

    private void TurnOffCamera()
    {
        Camera.mainCamera.enabled = false;
    }
}
