/*
 * Turns the UICamera on this object off while the game is paused and back on when it resumes, so
 * that camera stops processing UI events during a pause. The handlers are attached only while this
 * component is enabled.
 */
using UnityEngine;

public class PauseListener : MonoBehaviour
{
    private UICamera cameraScript;

    void Awake()
    {
        cameraScript = GetComponent<UICamera>();
    }

    void OnEnable()
    {
        TimeHandler.OnGamePause += onGamePause;
        TimeHandler.OnGameResume += onGameResume;
    }

    void OnDisable()
    {
        TimeHandler.OnGamePause -= onGamePause;
        TimeHandler.OnGameResume -= onGameResume;
    }

    void onGamePause()
    {
        cameraScript.enabled = false;
    }

    void onGameResume()
    {
        cameraScript.enabled = true;
    }
}
