/*
 * Forwards OnNewSprite to scrollWheel as OnMenuNewSprite, but only when isTutorial is set.
 */
using UnityEngine;

public class TutorialCatchSpriteChange : MonoBehaviour
{
    [SerializeField] private bool isTutorial = false;
    public TutorialScrollWheel scrollWheel;

    void Awake()
    {
        if( !isTutorial )
        {
            // Removes only this component and leaves the GameObject in place.
            Destroy( this );
        }
    }

    void OnNewSprite(GameObject go)
    {
        if( scrollWheel != null )
        {
            scrollWheel.SendMessage("OnMenuNewSprite", go);
        }
    }
}
