/*
 * Dial button that shows a pooled sprite for its menu item, grays itself while the item cannot be
 * afforded, and passes clicks on to the item. Sprites come from, and go back to, the
 * "wheelSprites" pool.
 */
using UnityEngine;
using PathologicalGames;

public class UISelectionButton : MonoBehaviour
{
    private Transform sprite;
	protected UIMenuDialItem menuItem;
    private UIPlaySound buttonSound;
	private UIChangeColorTint colorTinter;
    private float scaleAmount = 1.2f;

    void Awake()
    {
        buttonSound = GetComponent<UIPlaySound>();
		colorTinter = GetComponent<UIChangeColorTint>();
    }

    public void UpdateSprite( Transform spritePrefab )
    {
        // The previous sprite goes back to the pool first, so a button holds at most one sprite.
        if(sprite != null)
            PoolManager.Pools["wheelSprites"].Despawn( sprite );

        sprite = PoolManager.Pools["wheelSprites"].Spawn( spritePrefab );
        sprite.parent = transform;
        sprite.localPosition = Vector3.zero;
        // The sprite is centered on the button and scaled to 1.2 times the button's own scale.
        sprite.localScale = Vector3.one * scaleAmount; 
    }

    public void AssignMenuItemToButton( UIMenuDialItem menuItem )
    {
		colorTinter.OnChangeColor(true);
        this.menuItem = menuItem;
    }

	void LateUpdate()
	{
		if (menuItem != null)
		{
			// This runs every frame, but UIChangeColorTint repaints only when affordability flips.
			colorTinter.OnChangeColor(menuItem.CanAfford);
		}
	}

    void OnClick()
    {
        menuItem.OnClick();
    }
}
