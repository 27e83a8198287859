/*
 * Swaps this block's renderer material to highlightMat on ShowValidBlock and back to floorMat on
 * HideValidBlock. It starts in the hidden state.
 */
using UnityEngine;

public class UIDungeonDisplayValidBlock : MonoBehaviour {
	[SerializeField] private Material floorMat, highlightMat;
	private Renderer _renderer;

	private void Start () {
		_renderer = renderer;
		// If no floor material is assigned, the renderer's starting material becomes the normal
		// one.
		if( floorMat == null ) floorMat = _renderer.sharedMaterial;
		
		OnHideValidBlock();
	}
	
	/// <summary>
	/// Listeners follow the enabled state, so a disabled block ignores both messages.
	/// </summary>
	private void OnEnable() {
		Messenger.AddListener("ShowValidBlock", OnShowValidBlock);
		Messenger.AddListener("HideValidBlock", OnHideValidBlock);
	}
	
	private void OnDisable() {
		Messenger.RemoveListener("ShowValidBlock", OnShowValidBlock);
		Messenger.RemoveListener("HideValidBlock", OnHideValidBlock);
	}

	private void OnShowValidBlock() {
		_renderer.sharedMaterial = highlightMat;
	}
	
	private void OnHideValidBlock() {
		_renderer.sharedMaterial = floorMat;
	}
}
