/*
 * When the dongle reports a new sprite object, finds the UIMenuDialItem on that object's parent.
 * It hands the item to the selection button, passes the item's sprite to that button, and
 * refreshes the cost labels from the item. The handler is attached in Start and removed in
 * OnDestroy.
 */
using UnityEngine;

public class UISpriteChange : MonoBehaviour
{
    [SerializeField] private UIMenuDongle dongle;

    private UISelectionButton selectionButton;
	private UIMenuLabels labelHandler;

    private void Awake()
    {
        selectionButton = GetComponent<UISelectionButton>();
		labelHandler = GetComponent<UIMenuLabels>();
    }

    private void Start()
    {
        dongle.NewSpriteEvent += OnNewSprite;
    }

    private void OnDestroy()
    {
        dongle.NewSpriteEvent -= OnNewSprite;
    }

    private void OnNewSprite(GameObject spriteGO)
    {
        // The collider that entered the dongle's trigger sits on a child of the slot, so the item
        // is looked up on its parent.
        var menuDialItem = spriteGO.transform.parent.GetComponent<UIMenuDialItem>();
        selectionButton.AssignMenuItemToButton(menuDialItem);
        
        menuDialItem.AssignSpriteToButton(selectionButton);
		labelHandler.SetLabels(menuDialItem);
    }
}
