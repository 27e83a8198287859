/*
 * Sets the analytics custom area once, then destroys its own GameObject. In a dungeon scene, the
 * level name is captured on enable and applied when the FadeFinished message arrives. In the
 * selection scene, it is applied on the next scene load with a "Selection:" prefix.
 */
using UnityEngine;

public class UpdateGAArea : MonoBehaviour 
{
    [SerializeField]
    private bool selectionScene;

    private string area;

    void OnEnable()
    {
        if ( !selectionScene)
        {            
            area = GameManager.Instance.LevelName;
            Messenger.AddListener("FadeFinished", OnDungeonSceneLoaded);
        } 
    }

    void OnDisable()
    {
        if ( !selectionScene)
        {            
            Messenger.RemoveListener("FadeFinished", OnDungeonSceneLoaded);
        } 
    }
    
    void OnLevelWasLoaded(int level)
    {
        // Unity calls this after a scene load; only the selection-scene instance acts on it.
        if ( selectionScene)
        {
            area = "Selection:" + GameManager.Instance.LevelName;
            OnDungeonSceneLoaded();
        }
    }

    private void OnDungeonSceneLoaded()
    {
        GA.SettingsGA.SetCustomArea(area);        
        // Destroying the object also runs OnDisable, which removes the FadeFinished listener.
        Destroy( gameObject);
    }    
}
