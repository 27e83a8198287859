/*
 * Handles clicks on one wheel slot, tracking the unit picked through the UnitSelect and
 * UnitDeSelect broadcasts. With a unit picked and the slot empty, it sends the unit SetOnWheel so
 * it reparents here, then clears the selection everywhere. With nothing picked and a unit present,
 * it asks that unit to become the selection through WheelUnitSelected. The unit sends
 * RemoveUnitFromWheel when it leaves, freeing the slot.
 */
using UnityEngine;

public class SlotClickSelect : MonoBehaviour {
	
	private UnlockSlot unlockSlot;
	private Transform unitSelected;
	private Transform _transform;
	private UIPlaySound _sound;
	private bool hasUnit = false;
	
	void OnEnable()
	{
		Messenger<Transform>.AddListener("UnitSelect", OnUnitSelect);
		Messenger.AddListener("UnitDeSelect", OnUnitDeSelect);
	}
	
	void OnDisable()
	{
		Messenger<Transform>.RemoveListener("UnitSelect", OnUnitSelect);
		Messenger.RemoveListener("UnitDeSelect", OnUnitDeSelect);
	}


	// Use this for initialization
	void Awake () {
		_transform = transform;
		unlockSlot = GetComponent<UnlockSlot>();
		_sound = GetComponent<UIPlaySound>();
	}
	
	void OnUnitSelect(Transform unit)
	{
		unitSelected = unit;
	}
	
	void OnUnitDeSelect()
	{
		unitSelected = null;
	}
	
	
	bool isSlotLocked()
	{
		// A slot without an UnlockSlot component counts as unlocked.
		if(unlockSlot == null){
			return false;
		}else{
			return !unlockSlot.IsUnlocked;
		}
	}
		
	void OnClick()
	{
		if(isSlotLocked()){
			return;
		}
		
		if(unitSelected == null){
			if(hasUnit){
				// BroadcastMessage reaches this object and its children, so the child unit's
				// UnitClickSelect handles it.
				BroadcastMessage("WheelUnitSelected");
			}else{
				
			}
		}else{
			if(!hasUnit){
				SetUnitOnWheel(unitSelected);
				Messenger.Broadcast("UnitDeSelect");
				
				_sound.Play();
			}else{
				
			}
		}
	}
	
	void SetUnitOnWheel(Transform unit){
		// Also reached through SendMessage from SelectionMenu when a saved wheel is restored.
		hasUnit = true;
		unit.SendMessage("SetOnWheel", _transform);
	}
	
	void RemoveUnitFromWheel(Transform unit)
	{
		hasUnit = false;
	}
	
}
