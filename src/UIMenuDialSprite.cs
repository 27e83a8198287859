using UnityEngine;
using PathologicalGames;

/// <summary>
/// Dial slot holding a minion config; setting Config goes through the virtual SetConfig so
/// subclasses can react.
/// </summary>
public class UIMenuDialSprite : MonoBehaviour {

	private MinionConfig _config;
	public MinionConfig Config {
		get {
			return _config;
		}
		set {
			SetConfig(value);
		}
	}

	public Transform sprite;
	private Quaternion rotation;
	private Transform _transform;

	void Awake() {
		_transform = transform;
		// Captures the world rotation at wake so the slot stays upright while the dial spins.
		rotation = _transform.rotation;
	}

	public void AssignSpriteToButton(UISelectionButton selectionButton) {
		selectionButton.UpdateSprite(sprite);
	}
	
	protected virtual void SetConfig(MinionConfig config) {
		UpdateConfig(config);
	}

	protected void UpdateConfig(MinionConfig config) {
		_config = config;
	}
	
	// Called after the Animation and regular Update
	void LateUpdate() {
		// This is to correct any funky rotations that may have occurred by the Animation
		_transform.rotation = rotation;
	}
}
