/*
 * Shows each GoldChanged amount as floating HUD text, white for positive amounts and red for zero
 * or negative ones, while the object is enabled.
 */
using UnityEngine;

public class GoldHudText : MonoBehaviour {
	private HUDText hud;
	
	private void Awake() {
 		hud = GetComponent<HUDText>();
	}
	
	private void OnEnable() {
		Messenger<int>.AddListener("GoldChanged", OnGoldChanged);
	}
	
	private void OnDisable() {
		Messenger<int>.RemoveListener("GoldChanged", OnGoldChanged);
	}
	
	private void OnGoldChanged(int amount) {
		Color color = Color.red;
		if(amount > 0) color = Color.white;
		hud.Add(amount, color, 0f);
	}
}
