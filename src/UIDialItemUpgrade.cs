/*
 * Dial item for upgrading a minion. It shows the next level when an upgrade exists and refuses
 * purchase when none does.
 */
using UnityEngine;

public class UIDialItemUpgrade : UIExistingMenuDialItem {
	private bool hasUpgradesAvailable;	
	
	protected override void AssignMinionSpecificSettings() {
		// The flag is set before the base call, so it is current for everything the base Reset
		// does.
		hasUpgradesAvailable = _minionBase.CheckCanUpgrade();
		base.AssignMinionSpecificSettings();
	}
	
	protected override void calculateCosts() {
		_manaCost = _minionBase.ManaCostToUpgrade;
		_goldCost = _minionBase.GoldCostToUpgrade;
	}
	
	protected override void calculateConfigLevel() {
		_level = _minionBase.level;
		// For example, a level-2 minion that can upgrade shows level 3. Without an upgrade it
		// shows level 2.
		if( hasUpgradesAvailable ) _level++;
	}
	
	protected override bool checkPurchaseAllowed() {
		if (!hasUpgradesAvailable) return false;
		return base.checkPurchaseAllowed();
	}
	
	protected override void fireMessage() {
		_minion.SendMessage("OnUpgradeStarted");
		SendMessageUpwards(clickMessage, this);
	}
}
