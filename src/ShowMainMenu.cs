/*
 * At start, adds its panel to the window stack, then asks its own components to run
 * NotifyEscapeHandler and all children to run TriggerMakeActive.
 */
using UnityEngine;

[RequireComponent (typeof(UIPanel))]
public class ShowMainMenu : MonoBehaviour {
	private void Start() {
		var panel = GetComponent<UIPanel>();
		UIWindow.Add(panel);
		SendMessage("NotifyEscapeHandler");
		BroadcastMessage("TriggerMakeActive");
	}
}
