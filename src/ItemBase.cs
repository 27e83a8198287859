using UnityEngine;

/// <summary>
/// A placed item; its stats are read from the "items" group of the config tables.
/// </summary>
public class ItemBase : MonoBehaviour {
	public const string groupName = "items";
}
