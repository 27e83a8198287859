/*
 * On click, closes the current window and then broadcasts four messages for leaving the level.
 */
using UnityEngine;

public class ReturnMainMenu : MonoBehaviour {
	
	void OnClick() {
		UIWindow.Close();
		Messenger.Broadcast("GameSpeedReset");
		Messenger.Broadcast("QuitLevel");
		Messenger.Broadcast("WonLossMessageFinished");
		Messenger.Broadcast("OnHideOptions");
	}
}
