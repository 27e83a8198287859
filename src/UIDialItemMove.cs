/*
 * Dial item that costs nothing and is always allowed.
 */
using UnityEngine;

public class UIDialItemMove : UIExistingMenuDialItem {
	protected override void calculateCosts() {
		_manaCost = 0;
		_goldCost = 0;
	}

	protected override bool checkPurchaseAllowed() {
		return true;
	}
}
