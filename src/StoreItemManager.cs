/*
 * Bridges store events for one product to a set of GameObjects, or to its own GameObject if none
 * are assigned. It resolves the store ID from storeCode and listens for purchase, failure and
 * cancel messages named after that ID, relaying each one with SendMessage. Five times a second it
 * checks whether a whole dungeon set or a single item is available and tells the targets.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class StoreItemManager : MonoBehaviour
{	
	[SerializeField]
	private LevelLookupTypes storeCode;
	[SerializeField]
	private bool isDungeonSet = false;
	[SerializeField]
	private GameObject[] gameObjects;

	private ObscuredString storeId;
	private ObscuredString packId;
	private bool wasAvailable = false;
	private StoreManager storeManager;

	void Awake() {
		// With no targets assigned, this object itself receives every relayed message.
		if(gameObjects.Length == 0) gameObjects = new GameObject[] { gameObject };
		storeManager = StoreManager.Instance;
		storeId = LevelLookup.GetStoreIdForCode(storeCode);
		// The message names carry the ID, so each manager hears only its own product's results.
		Messenger.AddListener("StoreItemPurchased"+storeId.ToString(), OnStoreItemPurchased);
		Messenger.AddListener("StoreItemFailed"+storeId.ToString(), OnStoreItemFailed);
		Messenger.AddListener("StoreItemCancelled"+storeId.ToString(), OnStoreItemCancelled);
	}
	
	void Start () {
		AssignStoreItemId();
		InvokeRepeating("UpdateAvailabe", 0f, 0.2f);
	}

	void DisplayIsAvailable() {
		if(!isDungeonSet) return;
		Debug.Log(string.Format("-- {0} : CanMakePurchases: {1}\nisDungeonSet: {2}\nIsSetAvailable: {3}",
			storeCode, storeManager.CanMakePurchases, isDungeonSet, LevelLookup.IsSetAvailable(storeCode)));
	}
	
	void OnDestroy() {
		Messenger.RemoveListener("StoreItemPurchased"+storeId.ToString(), OnStoreItemPurchased);
		Messenger.RemoveListener("StoreItemFailed"+storeId.ToString(), OnStoreItemFailed);
		Messenger.RemoveListener("StoreItemCancelled"+storeId.ToString(), OnStoreItemCancelled);
	}

	void AssignStoreItemId() {
		foreach(GameObject each in gameObjects) {
			// This send uses the default options, so Unity logs an error for any target without a
			// SaveStoreItemId receiver.
			each.SendMessage("SaveStoreItemId", storeId.ToString());
		}
	}

	void UpdateAvailabe() {
		// While purchases are disabled, no notification is sent, and targets keep their last
		// availability.
		if(!storeManager.CanMakePurchases) return;

		bool available = false;
		//is this for an entire level set, or individual item
		if(isDungeonSet) {
			// A dungeon set asks LevelLookup about the whole set; a single item asks the store
			// manager.
			available = LevelLookup.IsSetAvailable(storeCode);
		}
		else {
			available = storeManager.CheckStoreItemAvailable((string)storeId);
		}
		NotifyStoreItemsAvailabilty(available);
	}

	private void NotifyStoreItemsAvailabilty(bool isAvailable) {
		foreach(GameObject each in gameObjects) {
			each.SendMessage("StoreItemAvailable", isAvailable, SendMessageOptions.DontRequireReceiver);
		}
		wasAvailable = isAvailable;
	}

	void OnStoreItemPurchased() {
		foreach(GameObject each in gameObjects) {
			// Unlike failure and cancel, purchase is sent with the default options, so every
			// target is expected to have a receiver.
			each.SendMessage("StoreItemPurchased");
		}
	}

	private void OnStoreItemFailed() {
		foreach(GameObject each in gameObjects) {
			each.SendMessage("StoreItemFailed", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnStoreItemCancelled() {
		foreach(GameObject each in gameObjects) {
			each.SendMessage("StoreItemCancelled", SendMessageOptions.DontRequireReceiver);
		}
	}
}
