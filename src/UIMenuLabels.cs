/*
 * Writes a menu item's mana and gold costs into two labels.
 */
using UnityEngine;

public class UIMenuLabels : MonoBehaviour {
	
	public UILabel manaLabel;
	public UILabel goldLabel;
	
	public void SetLabels(UIMenuDialItem menuItem)
	{
		int manaCost = menuItem.ManaCost;
		int goldCost = menuItem.GoldCost;

		// A negative mana cost is shown as a gain: -5 becomes "+5 mana".
		string manaFormatText = manaCost < 0 ? "+{0} mana" : "{0} mana";

		// A cost of int.MaxValue leaves its label empty.
		if(manaCost < int.MaxValue) {
			manaLabel.text = string.Format(manaFormatText, Mathf.Abs(menuItem.ManaCost));
		} else {
			manaLabel.text = string.Empty;
		}
		if(goldCost < int.MaxValue) {
			goldLabel.text = string.Format("{0} gold", menuItem.GoldCost);
		} else {
			goldLabel.text = string.Empty;
		}
	}
}
