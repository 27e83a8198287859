/*
 * Reports which unit config sits in each wheel slot and places units into slots on request. The
 * done button broadcasts AssignSelections with the current configs. LoadWheelFromStorage, sent by
 * UnitConfigHolder, forwards the unit to the given slot's SetUnitOnWheel handler.
 */
using UnityEngine;

public class SelectionMenu : MonoBehaviour
{
	public BaseConfig[] SelectionConfigs
	{
		get {return GetSelectionConfigs();}
	}
	
	public GameObject doneButton;
	public GameObject[] slots;
	
	void OnEnable()
	{
		Messenger<Transform, int>.AddListener("LoadWheelFromStorage", OnLoadWheelFromStorage);
	}
	
	void OnDisable()
	{
		Messenger<Transform, int>.RemoveListener("LoadWheelFromStorage", OnLoadWheelFromStorage);
	}
	
	void Start()
	{
		UIEventListener.Get(doneButton).onClick += OnClick;
	}
	
	void OnLoadWheelFromStorage(Transform unit, int slot)
	{
		// A slot index outside the slots array throws IndexOutOfRangeException.
		slots[slot].SendMessage("SetUnitOnWheel", unit);
	}
	
	void OnClick(GameObject caller)
	{
		BaseConfig[] selections = GetSelectionConfigs();
		Messenger<BaseConfig[]>.Broadcast("AssignSelections", selections);
		
	}
	
	/// <summary>
	/// Entries stay null for slots with no UnitConfigHolder in their hierarchy;
	/// GetComponentInChildren also checks the slot object itself.
	/// </summary>
	BaseConfig[] GetSelectionConfigs()
	{
		BaseConfig[] selections = new BaseConfig[slots.Length];
		for(int i = 0; i < slots.Length; i++){
			UnitConfigHolder holder = slots[i].GetComponentInChildren<UnitConfigHolder>();
			if(holder != null){
				selections[i] = holder.config;
			}
		}
		
		return selections;
	}
}
