/*
 * A level purchase button. Its collider is enabled only while the biller is ready and the item is
 * still for sale. For dungeons, it also stays disabled once all dungeons have been bought. Its
 * store ID and availability come from StoreItemManager messages, and OnAllDungeonsPurchased comes
 * from AllDungeonsPurchase.
 */
using UnityEngine;

public class UILevelPurchase : MonoBehaviour {

	[SerializeField]
	private bool isDungeon;

	private string storeItemId;
	private bool billerReady = false;
	private bool itemIsAvailable = false;
	private bool allDungeonsBought = false;

	// Use this for initialization
	void Start () {
	}
	
	void OnEnable() {
		Messenger<bool>.AddListener("OnBillerReady", OnBillerReady);
	}

	void OnDisable() {
		Messenger<bool>.RemoveListener("OnBillerReady", OnBillerReady);
	}

	void OnBillerReady(bool canMakePurchases) {
		billerReady = canMakePurchases;
		UpdatePurchased();
	}

	void SaveStoreItemId(string id) {
		storeItemId = id;
	}

	void StoreItemAvailable(bool isAvailable) {
		itemIsAvailable = isAvailable;
		UpdatePurchased();
	}

	void UpdatePurchased() {
		collider.enabled = billerReady && itemIsAvailable && !allDungeonsBought;
	}

	void OnClick() {
		bool success = StoreManager.Instance.Purchase(storeItemId);
	}

	void StoreItemPurchased() {
		itemIsAvailable = false;
		UpdatePurchased();
	}

	// Sent by AllDungeonsPurchase.cs
	void OnAllDungeonsPurchased() {
		// Non-dungeon items ignore the bundle message, so only dungeon buttons are locked by it.
		if(isDungeon) {
			allDungeonsBought = true;
			UpdatePurchased();
		}
	}
}
