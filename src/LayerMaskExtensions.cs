using UnityEngine;

/// <summary>
/// Layer mask helpers.
/// </summary>
public static class LayerMaskExtensions {
	/// <summary>
	/// The mask with the bit of each named layer set.
	/// </summary>
	public static LayerMask NamesToMask(params string[] layerNames) {
		int mask = 0;
		foreach (string layerName in layerNames) {
			mask |= 1 << LayerMask.NameToLayer(layerName);
		}
		return mask;
	}
}
