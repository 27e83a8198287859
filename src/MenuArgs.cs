using UnityEngine;

/// <summary>
/// Arguments for deploy messages: a config plus either a world position or a target object.
/// </summary>
public class MenuArgs {

	public MenuArgs(BaseConfig c, Vector3 s) {
		config = c;
		worldPosition = s;
		gameObject = null;
	}

	/// <summary>
	/// Leaves worldPosition at its default zero vector when a target object is given.
	/// </summary>
	public MenuArgs(BaseConfig c, GameObject g) {
		config = c;
		gameObject = g;
	}

	public Vector3 worldPosition { get; private set; }

	public BaseConfig config { get; private set; }

	public GameObject gameObject { get; private set; }
}
