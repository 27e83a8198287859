using UnityEngine;

/// <summary>
/// Config for placeable items, fixing their pool to "items".
/// </summary>
public class ItemConfig : BaseConfig {
	protected override void Awake() {
		base.Awake();
		groupName = "items";
	}
}
