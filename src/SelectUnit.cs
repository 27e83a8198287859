/*
 * Records the object's parent at Start and, on a double click while isInMenu is true, moves the
 * object back under that parent; single clicks change nothing.
 */
using UnityEngine;

public class SelectUnit : MonoBehaviour {
	
	private bool isInMenu;
	private Transform _transform;
	private Transform _origParent;
	bool _hasBeenClicked;
	
	void Start()
	{
		_transform = transform;
		_origParent = transform.parent;
	}
	
	void OnClick()
	{
		if(!isInMenu){
		}
	}
	
	void OnDoubleClick()
	{
		if(isInMenu){
			_transform.parent = _origParent;
		}
	}
}
