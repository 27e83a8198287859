/*
 * Drop target that accepts a unit only while unlocked and holding exactly one child;
 * StoreItemPurchased unlocks it, and nothing here locks it again.
 */
using UnityEngine;

public class UnitDragDropContainer : MonoBehaviour
{
	Transform _transform;
	
	[SerializeField]
	bool unlocked = true;
	
	// Use this for initialization
	void Start () {
		_transform = transform;
		
	}
	
	public bool CanDrop () {
		if(unlocked){
			return _transform.childCount == 1;
		}else{
			return false;
		}
	}
	
	void StoreItemPurchased()
	{
		unlocked = true;
	}
}
