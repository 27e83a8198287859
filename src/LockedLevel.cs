/*
 * Each frame, shows the child sprite named Locked while LevelLookup reports the sibling
 * SelectLevel's level as unplayable.
 */
using UnityEngine;

public class LockedLevel : MonoBehaviour 
{
    [SerializeField]
    private UISprite lockedSprite;

    SelectLevel sl;

	void Start () 
    {
        this.sl = this.GetComponent<SelectLevel>();

        
        UISprite[] sprites = this.GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprites) 
        {
            // A child named Locked replaces the serialized sprite; with several, the last found
            // wins.
            if (sprite.name == "Locked") 
                this.lockedSprite = sprite;
        }
    }
    
	void Update () 
    {
        this.lockedSprite.enabled = !LevelLookup.IsLevelPlayable(this.sl.LevelName);
	}
}
