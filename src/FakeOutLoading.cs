/*
 * On "LevelSelected", remembers the level and opens the loading panel. Each frame it then checks
 * whether that panel is the current window and UIWindow reports open; only then does it ask the
 * game manager to load the level.
 */
using UnityEngine;

public class FakeOutLoading : MonoBehaviour {
	[SerializeField] private UIPanel loadingPanel;
	
	private bool clicked;
	private string levelName;
	
	private void Awake() {
		clicked = false;
		Messenger<string>.AddListener("LevelSelected", OnLevelSelected);
	}

	private void OnDestroy() {
		Messenger<string>.RemoveListener("LevelSelected", OnLevelSelected);
	}

	private void OnLevelSelected(string levelName) {
		this.levelName = levelName;
		clicked = true;
		UIWindow.Show(loadingPanel);
	}

	private void Update() {
		if(!clicked)
			return;
		
		if(loadingPanel != null) {
			if(UIWindow.current == loadingPanel && UIWindow.isOpen) {
				GameManager.Instance.LoadLevelSelected(levelName);
				// Clearing the flag makes the load request go out once per selection.
				clicked = false;
			}
		}
	}
}
