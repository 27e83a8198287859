/*
 * Moves a unit icon between its home parent and wheel slots and turns its clicks into selection
 * messages. Off the wheel a click broadcasts UnitSelect. On the wheel the click is passed to the
 * slot, which may call back WheelUnitSelected. SetOnWheel and RemoveFromWheel reparent the unit
 * and reset its local scale and position.
 */
using UnityEngine;

public class UnitClickSelect : MonoBehaviour
{	
	public enum SelectionState {NotOnWheel, OnWheel};
	
	private Transform origParent;
	private Transform _transform;
	private Collider _collider;
	private SelectionState state;
	private Vector3 childPosition;
	
	void Awake () {
		_collider = collider;
		_transform = transform;
		origParent = _transform.parent;		
		state = SelectionState.NotOnWheel;
		childPosition = new Vector3(0.0f, 0.0f, -2);
	}
	
	void OnClick()
	{
		if(state == SelectionState.NotOnWheel){
			Messenger<Transform>.Broadcast("UnitSelect", _transform);
		}else{
			_transform.parent.SendMessage("OnClick");
		}
	}
	
	void SetOnWheel(Transform newParent)
	{
		// Notifying first, while the state is still OnWheel and the parent is still the old slot,
		// sends RemoveUnitFromWheel to the slot being left; reparenting first would send it to the
		// new slot.
		NotifyWheelParentLeaving();
		state = SelectionState.OnWheel;
		_transform.parent = newParent;
		SetPositionRelativeToParent();
	}
	
	void RemoveFromWheel()
	{
		NotifyWheelParentLeaving();
		state = SelectionState.NotOnWheel;
		_transform.parent = origParent;
		SetPositionRelativeToParent();
	}
	
	void NotifyWheelParentLeaving()
	{
		if(state == SelectionState.OnWheel){
			_transform.parent.SendMessage("RemoveUnitFromWheel", _transform);
		}
	}
	
	void SetPositionRelativeToParent()
	{
		_transform.localScale = Vector3.one;
		_transform.localPosition = childPosition;
	}
	
	void WheelUnitSelected()
	{
		// The home hierarchy hears first, so UnitHomeSlot arms its click and UnitHomeSlotFlash
		// starts, and then UnitSelect lets slots take the unit.
		origParent.BroadcastMessage("WheelUnitSelected", _transform);
		Messenger<Transform>.Broadcast("UnitSelect", _transform);
	}
}
