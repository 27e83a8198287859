/// <summary>
/// Dial item that charges the minion's heal costs and sends the minion OnHeal with a health value
/// of 0.
/// </summary>
public class UIDialItemHeal : UIExistingMenuDialItem {
	protected override void calculateCosts() {
		_manaCost = _minionBase.ManaCostToHeal;
		_goldCost = _minionBase.GoldCostToHeal;
	}
	
	protected override void fireMessage() {
		int health = 0;	
		_minion.SendMessage("OnHeal", health);
		SendMessageUpwards(clickMessage, this);
	}
}
