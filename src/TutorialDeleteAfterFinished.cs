using UnityEngine;

/// <summary>
/// On tutorial end removes either the whole object or just this component.
/// </summary>
public class TutorialDeleteAfterFinished : MonoBehaviour
{
    [SerializeField]
    private bool destroyGameObject;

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
