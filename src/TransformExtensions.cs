using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Extension methods on Transform.
/// </summary>
public static class TransformExtensions {
	/// <summary>
	/// Puts this object and everything under it on the layer.
	/// </summary>
	public static void SetLayerRecursively(this Transform transform, int layer) {
		transform.gameObject.layer = layer;
		foreach (Transform child in transform) {
			child.SetLayerRecursively(layer);
		}
	}

	/// <summary>
	/// The T components on this object and its children (inactive ones too) whose object has the
	/// tag, in hierarchy order.
	/// </summary>
	public static T[] GetComponentsInChildrenWithTag<T>(this Transform transform, string tag) where T : Component {
		List<T> found = new List<T>();
		foreach (T component in transform.GetComponentsInChildren<T>(true)) {
			if (component.gameObject.tag == tag) {
				found.Add(component);
			}
		}
		return found.ToArray();
	}
}
