/*
 * Destroys its own game object on Awake when shouldFade is cleared.
 */
using UnityEngine;

public class LoadingFade : MonoBehaviour 
{
    [SerializeField]
    private bool shouldFade = true;

    void Awake() 
    {
        if (!this.shouldFade) 
            GameObject.Destroy(this.gameObject);
    }
}
