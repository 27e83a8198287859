using UnityEngine;

/// <summary>
/// Extension methods on GameObject.
/// </summary>
public static class GameObjectExtensions {
	public static T[] GetComponentsInChildrenWithTag<T>(this GameObject gameObject, string tag) where T : Component {
		return gameObject.transform.GetComponentsInChildrenWithTag<T>(tag);
	}
}
