/*
 * Pressing down broadcasts OnUpdateDescription with "Descriptions/" plus localizationKey, so key
 * "Archer" gives "Descriptions/Archer"; release sends nothing.
 */
using UnityEngine;

public class UnitDescription : MonoBehaviour {
	
	[SerializeField]
	private string localizationKey;
	[SerializeField]
	private string description;
	
	UILabel label;
	
	void OnPress(bool isPressed) {
			if(isPressed){
			Messenger<string>.Broadcast("OnUpdateDescription", "Descriptions/" + localizationKey);
		}
	}
}
