using UnityEngine;

public class UnitDragDropSlot : MonoBehaviour {
	
	UISprite _image;
	Transform _transform;
	
	// Use this for initialization
	void Start () {
		_image = GetComponentInChildren<UISprite>();
		_transform = transform;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Two children means a unit sits beside the slot's own child, and the image shows only
		// then.
		bool hasUnit = (_transform.childCount == 2);
		_image.enabled = hasUnit;
	}
}
