/*
 * A purchasable slot that stays locked while its store item is still for sale. Clicking a locked
 * slot starts the purchase. Once unlocked, the slot's sprite becomes the empty-space image.
 */
using UnityEngine;

public class UnlockSlot : MonoBehaviour {

	[SerializeField]
	private UISprite _image = null;
	private string storeItemId;
	private bool unlocked = false;

	public bool IsUnlocked {
		get { return unlocked; }
	}

	// Use this for initialization
	void Start () {
		SetSpriteImage();
	}

	private void SaveStoreItemId(string id) {
		storeItemId = id;
	}

	private void StoreItemAvailable(bool isAvailable) {
		// An item that is no longer for sale means it is already owned, so the slot counts as
		// unlocked.
		unlocked = !isAvailable;
		SetSpriteImage();
	}

	private void StoreItemPurchased() {
		unlocked = true;
		SetSpriteImage();
	}

	private void OnClick() {
		if(!unlocked) StoreManager.Instance.Purchase(storeItemId);
	}

	private void SetSpriteImage() {
		if(_image == null) return;
		
		if(unlocked) _image.spriteName = "empty space";
	}
}
