// Stand-in for Unibill's Unibiller (billing replacement: no billing here, nothing is ever bought).
using System.Collections.Generic;
using UnityEngine;

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem {
	public string Id { get; private set; }
	public string name { get; private set; }
	public string localizedTitle { get; private set; }
	public string localizedDescription { get; private set; }
	public string localizedPriceString { get; private set; }

	internal PurchasableItem(string id) {
		Id = id;
		// The short name is the last part of the store id, e.g. "levelset1".
		name = id.Substring(id.LastIndexOf('.') + 1);
		localizedTitle = name;
		localizedDescription = string.Empty;
		localizedPriceString = "-";
	}
}

public static class Unibiller {
	static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
	static readonly Dictionary<string, int> purchases = new Dictionary<string, int>();

	// Items are made on demand from their store id; there is no store catalogue here.
	public static PurchasableItem GetPurchasableItemById(string id) {
		PurchasableItem item;
		if (!items.TryGetValue(id, out item)) {
			item = new PurchasableItem(id);
			items.Add(id, item);
		}
		return item;
	}

	public static int GetPurchaseCount(string id) {
		int count;
		return id != null && purchases.TryGetValue(id, out count) ? count : 0;
	}

	public static void clearTransactions() {
		purchases.Clear();
		Debug.Log("Unibiller: transactions cleared");
	}

	// NOT Unibill's: the only way to record a purchase, for a test's own call. Nothing in the game,
	// no key, setting, file or start calls it.
	public static void RecordPurchaseForTest(string id) {
		purchases[id] = GetPurchaseCount(id) + 1;
	}
}
