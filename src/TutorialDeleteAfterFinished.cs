/*
 * On the OnTutorialFinished message, destroys either the whole GameObject or just this component,
 * as destroyGameObject chooses. Both paths run OnDestroy, which removes the listener.
 */
using UnityEngine;

public class TutorialDeleteAfterFinished : MonoBehaviour
{
    [SerializeField]
    private bool destroyGameObject;

    void Awake()
    {
        Messenger.AddListener("OnTutorialFinished", OnTutorialFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("OnTutorialFinished", OnTutorialFinished);
    }

    void OnTutorialFinished()
    {
        if( destroyGameObject )
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }
}
