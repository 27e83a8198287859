/*
 * Lets a wheel unit be sent back home. WheelUnitSelected, broadcast by the unit, arms the next
 * click. That click sends RemoveFromWheel to the unit and broadcasts UnitDeSelect, which disarms
 * every home slot.
 */
using UnityEngine;

public class UnitHomeSlot : MonoBehaviour {
	
	private bool clickable = false;
	Transform unitSelected;
	
	void OnEnable()
	{
		Messenger.AddListener("UnitDeSelect", OnUnitDeSelect);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("UnitDeSelect", OnUnitDeSelect);
	}
	
	void OnUnitDeSelect()
	{
		unitSelected = null;
		clickable = false;
	}
	
	void OnClick()
	{
		if(clickable){
			RemoveUnitFromWheel(unitSelected);
			Messenger.Broadcast("UnitDeSelect");
		}
	}
	
	void RemoveUnitFromWheel(Transform unit)
	{
		unit.SendMessage("RemoveFromWheel");
	}
	
	void WheelUnitSelected(Transform unit)
	{
		unitSelected = unit;
		clickable = true;
	}
}
