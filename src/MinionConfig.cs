using UnityEngine;

/// <summary>
/// Config for the player's units, fixing their pool to "minions". spritePrefab is the picture the
/// dial shows for the unit.
/// </summary>
public class MinionConfig : FighterConfig {
	public Transform spritePrefab;

	protected override void Awake() {
		base.Awake();
		// Set after base.Awake, which resets isMinion.
		isMinion = true;
		groupName = "minions";
	}
}
