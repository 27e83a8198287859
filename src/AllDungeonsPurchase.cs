/*
 * Turns an unavailable store item or a completed purchase into an OnAllDungeonsPurchased broadcast
 * across the parent's hierarchy.
 */
using UnityEngine;

public class AllDungeonsPurchase : MonoBehaviour {
	void StoreItemAvailable(bool isAvailable) {
		if(!isAvailable) FireAllDungeonsPurchased();
	}

	void StoreItemPurchased() {
		FireAllDungeonsPurchased();
	}

	private void FireAllDungeonsPurchased() {
		transform.parent.BroadcastMessage("OnAllDungeonsPurchased");
	}
}
