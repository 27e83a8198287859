/*
 * A storage unlock tied to a store item. It tracks ownership from availability and purchase
 * messages, reports it through a StorageUnlocked message on this GameObject, and buys the item on
 * click while locked.
 */
using UnityEngine;

public class UnlockStorage : MonoBehaviour {

	private string storeItemId;
	private bool unlocked = false;

	void SaveStoreItemId(string id) {
		storeItemId = id;
	}

	private void StoreItemAvailable(bool isAvailable) {
		unlocked = !isAvailable;
		SendMessage("StorageUnlocked", unlocked);
	}
	
	private void StoreItemPurchased() {
		unlocked = true;
		SendMessage("StorageUnlocked", unlocked);
	}
	
	private void OnClick() {
		if(!unlocked) StoreManager.Instance.Purchase(storeItemId);
	}
}
