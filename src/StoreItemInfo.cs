/*
 * Displays one store entry, driven by messages. It gets its product ID through SaveStoreItemId.
 * Once the biller is ready and an ID is known, it asks for product info and then shows the
 * localized title, description and price. A poll five times a second sets the status label from
 * purchaseState. The same poll enables the click collider only when the biller, the store manager
 * and the item all allow a purchase. After a failed or cancelled purchase, the message stays for
 * three seconds before reverting to the price.
 */
using UnityEngine;

public class StoreItemInfo : MonoBehaviour {
	/// <summary>
	/// The values index purchaseLabelText, so their order must match the term array.
	/// </summary>
	private enum PurchaseState { Unavailable, Ready, Purchasing, Failed, Cancelled, Purchased }

	[SerializeField]
	private UILabel title;
	[SerializeField]
	private UILabel description;
	[SerializeField]
	private UILabel purchased;

	private bool billerReady = false;
	private bool itemIsAvailable = false;
	private bool allDungeonsBought = false;
	private Collider _collider;
	private string storeItemId = string.Empty;
	private StoreManager storeManager;
	private string[] purchaseLabelText;
	private PurchaseState purchaseState;

	void Awake() {
		_collider = collider;
		Messenger<bool>.AddListener("OnBillerReady", OnBillerReady);
		SetupPurchaseLabelTexts();
		purchaseState = PurchaseState.Unavailable;
		storeManager = StoreManager.Instance;
		InvokeRepeating("UpdateAvailable", 0f, 0.2f);
	}

	void OnDestroy() {
		Messenger<bool>.RemoveListener("OnBillerReady", OnBillerReady);
	}

	private void SetupPurchaseLabelTexts() {
		// Ready starts with the unavailable term; OnStoreItemInfo later replaces that slot with
		// the price.
		purchaseLabelText = new string[] { "Main/Item unavailable", "Main/Item unavailable", "Main/Item contacting", "Main/Item problem", "Main/Item cancelled", "Main/Item purchased" };
		for(int i = 0; i < purchaseLabelText.Length; i++) {
			string text = I2.Loc.LocalizationManager.GetTermTranslation(purchaseLabelText[i]);
			purchaseLabelText[i] = text;
		}
	}

	void SaveStoreItemId(string id) {
		storeItemId = id;
		CheckStoreItem();
	}

	void OnBillerReady(bool canMakePurchases) {
		billerReady = canMakePurchases;
		CheckStoreItem();
	}

	void CheckStoreItem() {
		// The ID and biller readiness can arrive in either order, so both handlers call this, and
		// it proceeds only once both are known.
		if(billerReady && storeItemId.Length > 0) {
			// The listener name includes the ID, so several entries on screen each receive only
			// their own product's info.
			Messenger<PurchasableItem>.AddListener("StoreItemInfo" + storeItemId, OnStoreItemInfo);
			Messenger<string>.Broadcast("CheckStoreItemInfo", storeItemId);
		}
	}

	void StoreItemAvailable(bool isAvailable) {
		itemIsAvailable = isAvailable;
		// An item that is no longer for sale counts as already purchased.
		if(!itemIsAvailable) purchaseState = PurchaseState.Purchased;
	}

	void UpdateCollider() {
		_collider.enabled = billerReady && storeManager.CanMakePurchases && itemIsAvailable;
	}

	void UpdateAvailable() {
		purchased.text = purchaseLabelText[(int)purchaseState];
		UpdateCollider();
	}

	void DisplayState() {
		Debug.Log(string.Format("** {0} : purchaseState: {1}\ncollider is {2}\nbillerReady: {3}\nCanMakePurchases: {4}\nitemIsAvailable: {5}",
			title.text, purchaseState, _collider.enabled, billerReady, storeManager.CanMakePurchases, itemIsAvailable));
	}

	void OnClick() {
		bool success = StoreManager.Instance.Purchase(storeItemId);
	}

	void StoreItemPurchased() {
		itemIsAvailable = false;
		purchaseState = PurchaseState.Purchased;
	}

	void StoreItemFailed() {
		purchaseState = PurchaseState.Failed;
		// After three seconds the label returns to the price and buying can be tried again.
		Invoke("ResetBackToPrice", 3f);
	}
	
	void StoreItemCancelled() {
		purchaseState = PurchaseState.Cancelled;
		Invoke("ResetBackToPrice", 3f);
	}

	void ResetBackToPrice() {
		purchaseState = PurchaseState.Ready;
	}

	void OnStoreItemInfo(PurchasableItem item) {
		title.text = item.localizedTitle;
		description.text = item.localizedDescription;
		// Ready's label slot now shows the store's localized price instead of the unavailable
		// text.
		purchaseLabelText[1] = item.localizedPriceString;
		purchaseState = PurchaseState.Ready;
		// Listening stops after the first info arrives, so later broadcasts for the same ID do not
		// reset the state to Ready.
		Messenger<PurchasableItem>.RemoveListener("StoreItemInfo" + storeItemId, OnStoreItemInfo);
	}
}
