/*
 * Drags a unit widget and drops it into a UnitDragDropContainer. The first drag event reparents
 * the unit under UnitDragDropRoot.root and broadcasts whether it came from its set or from the
 * menu; later events move it. On release, Drop picks the new parent from the last collider hit.
 */
using UnityEngine;

public class UnitDragDrop : MonoBehaviour {
	
	public BaseConfig config;
	
	[SerializeField]
	private UICamera uiCamera;
	
	[SerializeField]
	private string setName;
	
	Transform mTrans;
	bool mIsDragging = false;
	Transform mParent;
	float deltaScaleForResolution;
	Transform origParent;
	int draggingID;
	
	void Drop()
	{
		Collider col = UICamera.lastHit.collider;
		UnitDragDropContainer ddc = (col != null) ? col.gameObject.GetComponent<UnitDragDropContainer>() : null;
		
		// A container takes the unit if it can accept a drop, or in any case when the press was
		// not a drag.
		if (ddc != null && (ddc.CanDrop() || !mIsDragging))
		{
			mTrans.parent = ddc.transform;
			
		}
		else if(col == null || !col.Equals(collider))
		{
			// When nothing was hit, or the hit was some other collider, the unit returns home with
			// its scale reset; hitting its own collider keeps the current parent.
			mTrans.parent = origParent;
			mTrans.localScale = Vector3.one;
		}
		
		// Update the position
		mTrans.localPosition = new Vector3(0f, 0f, -1f);
		BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
	}
	
	void Awake()
	{
		mTrans = transform;
		origParent = transform.parent;
	}
	
	void Start()
	{
		draggingID = -1;
		// Scales drag deltas from screen pixels to UI units: with an adjustment of 2, a delta of
		// (3,1) moves the unit by (6,2).
		deltaScaleForResolution = UIRoot.GetPixelSizeAdjustment(gameObject);
	}
	
	void OnDrag(Vector2 delta)
	{
		// Only drags whose touch ID equals draggingID, set to -1 in Start, move the unit.
		if(UICamera.currentTouchID == draggingID) 
		{
			if (!mIsDragging)
			{
				// Still being under origParent means the drag began in the set.
				if(mTrans.parent.Equals(origParent)){
					Messenger<string>.Broadcast("OnBeginDragFromSet", setName);
				}else{
					Messenger<string>.Broadcast("OnBeginDragFromMenu", setName);
				}
				mIsDragging = true;
				
				mParent = mTrans.parent;
				//parent = a temp container on the root canvas
				mTrans.parent = UnitDragDropRoot.root;
				mTrans.BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
				
			}
			else 
			{
				// Move the widget
				mTrans.localPosition += (Vector3)delta * deltaScaleForResolution;
			}
		}
	}
	
	void OnPress(bool isPressed)
	{
		Collider col = collider;
		// The collider is off during the press, so the raycast in UICamera.lastHit finds what lies
		// beneath the unit at release.
		if (col != null) col.enabled = !isPressed;
		
		// Drop still sees whether this press dragged the unit.
		if (!isPressed){
			Drop();
		}
		mIsDragging = false;
	}
}
