/*
 * Places its unit when a saved wheel is loaded. On a LoadFromStorage broadcast whose name equals
 * its config's name, it broadcasts LoadWheelFromStorage with its transform and slot for
 * SelectionMenu.
 */
using UnityEngine;

public class UnitConfigHolder : MonoBehaviour {
	
	public BaseConfig config;
	
	void OnEnable()
	{
		Messenger<string, int>.AddListener("LoadFromStorage", OnLoadFromStorage);
	}
	
	void OnDisable()
	{
		Messenger<string, int>.RemoveListener("LoadFromStorage", OnLoadFromStorage);
	}
	
	void OnLoadFromStorage(string unitName, int slot)
	{
		if(unitName == config.name){
			Messenger<Transform, int>.Broadcast("LoadWheelFromStorage", transform, slot);
		}
	}
}
