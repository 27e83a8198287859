/*
 * Each time the scene starts or a level loads, shows the main-screen button in every scene except
 * "Main Scene" and hides the quit button on iPhone.
 */
using UnityEngine;

public class ButtonsGrid : MonoBehaviour {
	[SerializeField] private GameObject mainScreenButton;
	[SerializeField] private GameObject quitButton;
	
	private UIGrid grid;
	private bool isMainScreen;
	
	private void Awake() {
		grid = GetComponent<UIGrid>();
	}
	
	private void Start() {
		SetupButtons();
	}
	
	private void OnLevelWasLoaded(int level) {
		SetupButtons();
	}
	
	private void SetupButtons() {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			quitButton.SetActive(false);
		}
		bool isMainScreen = Application.loadedLevelName.Equals("Main Scene");
		mainScreenButton.SetActive(!isMainScreen);
		// Reposition runs after the SetActive calls, so the grid lays out the buttons as they now
		// are.
		grid.Reposition();
	}
}
