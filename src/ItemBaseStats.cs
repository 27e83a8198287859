using System;
using System.Collections;

/// <summary>
/// Item stats built from a config table, as BaseStats is for units.
/// </summary>
[Serializable]
public class ItemBaseStats {
	public string prefab;
	public int goldCost;
	public int manaCost;

	public ItemBaseStats(Hashtable values) {
		prefab = values["prefab"] as string;
		if (values.ContainsKey("gold cost")) {
			goldCost = Utils.ToInt(values["gold cost"]);
		}
		if (values.ContainsKey("mana cost")) {
			manaCost = Utils.ToInt(values["mana cost"]);
		}
	}
}
