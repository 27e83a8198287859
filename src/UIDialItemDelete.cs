/*
 * Dial item for removing a minion. Its mana cost is the minion's mana cost negated, it costs no
 * gold, and it is always allowed.
 */
using UnityEngine;

public class UIDialItemDelete : UIExistingMenuDialItem {
	protected override void calculateCosts() {
		_manaCost = -_minionBase.costInMana;
		_goldCost = 0;
	}
	
	protected override void calculateConfigLevel() {
		_level = _minionBase.level;
	}
	
	protected override bool checkPurchaseAllowed() {
		return true;
	}
	
	protected override void fireMessage() {
		_minion.SendMessage("OnRemoveStarted");
		SendMessageUpwards(clickMessage, this);
	}
}
