/*
 * Clearing showBackButton makes Awake disable this object's collider and deactivate the object.
 */
using UnityEngine;

public class LevelBackButton : MonoBehaviour 
{
    [SerializeField]
    private bool showBackButton = true;

    void Awake() 
    {
        if (!this.showBackButton) 
        {
            this.collider.enabled = false;
            this.gameObject.SetActive(false);
        }
    }
}
