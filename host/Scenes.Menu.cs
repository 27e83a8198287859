// The main menu's windows (main menu, dungeon list opening the first set's levels, quit panel, back button) and the contents
// of the persistent options window prefab (options button and options panel).
using UnityEngine;

public static partial class Scenes {
	public const string MainMenu = "Main Menu", DungeonList = "Dungeon List", LevelList = "Dungeons Green";
	public const string QuitPanelName = "Quit Panel", OptionsPanel = "Options Panel";

	static partial void AddMenuWindows(Transform ui, GameObject optionWindow) {
		MenuClickable("Back Button", ui).AddComponent<BackButton>().GetComponent<UIKeyBinding>().keyCode = KeyCode.Escape;

		GameObject menu = Object(MainMenu, ui);
		menu.AddComponent<ShowMainMenu>();
		MenuEscape(menu, false, true, false);
		ResetToSelected reset = menu.AddComponent<ResetToSelected>();
		GameObject play = MenuKeyButton("Play", menu.transform, reset);
		GameObject quit = MenuKeyButton("Quit", menu.transform, reset);
		reset.makeActiveAfterHide = play;
		play.GetComponent<AISKeyNavigation>().onDown = quit;
		quit.GetComponent<AISKeyNavigation>().onUp = play;

		// The dungeon list that the Play button shows, and StartWithDungeons reopens after a level.
		UIPanel dungeons = MenuWindow(DungeonList, ui, true, false);
		UIPanel levels = ui.Find(LevelList).GetComponent<UIPanel>();
		MenuClickable("Dungeon 1", dungeons.transform).AddComponent<UIWindowButton>().Set("action", UIWindowAction.Show).Set("nextPanel", levels);
		MenuClickable("Back", dungeons.transform).AddComponent<LevelSelectBackButton>();
		MenuClickable("Close", levels.transform).AddComponent<UIWindowButton>().Set("action", UIWindowAction.Close);
		play.AddComponent<ShowWindow>().Set("window", dungeons);
		play.AddComponent<StartWithDungeons>();

		UIPanel quitPanel = MenuWindow(QuitPanelName, ui, false, true);
		quitPanel.gameObject.AddComponent<CloseOnOption>();
		MenuClickable("Yes", quitPanel.transform).AddComponent<QuitApplication>().Set("quitOnClick", true);
		MenuClickable("No", quitPanel.transform).AddComponent<QuitApplication>();
		quitPanel.gameObject.AddComponent<QuitPanel>().Set("optionDoneButton", MenuDone(quitPanel.transform));
		quit.AddComponent<QuitButton>().Set("quitPanel", quitPanel);

		AddOptionsContents(optionWindow);
	}

	// The options window (a persistent singleton): its button opens the options panel in every scene.
	static void AddOptionsContents(GameObject window) {
		window.tag = "OptionsWindow";
		GameObject button = MenuClickable("Options Button", window.transform);
		button.AddComponent<UIPlaySound>();
		button.AddComponent<UIKeyBinding>().keyCode = KeyCode.Escape;
		UIPanel panel = MenuWindow(OptionsPanel, window.transform, false, true);
		button.AddComponent<UIOptions>().Set("optionPanel", panel);
		OptionPanel options = panel.gameObject.AddComponent<OptionPanel>().Set("optionDoneButton", MenuDone(panel.transform));
		options.resumeGameOnClose = options.fireHideEventOnClose = true;
		foreach (VolumeMapper.VolumeType type in System.Enum.GetValues(typeof(VolumeMapper.VolumeType))) {
			GameObject slider = MenuClickable(type + " Volume", panel.transform);
			slider.GetComponent<BoxCollider>().size = new Vector3(200f, 20f, 1f);
			slider.AddComponent<UISlider>();
			UILabel label = Object("Value", slider.transform).AddComponent<UILabel>();
			slider.AddComponent<SliderChange>().Set("volumeType", type).Set("valueLabel", label);
		}
		GameObject tips = MenuClickable("Show Tips", panel.transform);
		tips.AddComponent<ToggleTips>().Set("check", Object("Check", tips.transform).AddComponent<UISprite>());
		GameObject language = MenuClickable("Language", panel.transform);
		language.AddComponent<UIPopupList>();
		language.AddComponent<ChangeLanguage>();
		GameObject mainMenu = MenuClickable("Main Menu", panel.transform);
		mainMenu.AddComponent<ReturnMainMenu>();
		GameObject quit = MenuClickable("Quit", panel.transform);
		quit.AddComponent<QuitApplication>().Set("quitOnClick", true);
		// ButtonsGrid hides Main Menu on the main screen (Quit on iPhone) and re-checks on each level load, which
		// reaches active objects only: it sits on the window's root, not on the panel that is hidden between opens.
		window.AddComponent<UIGrid>();
		window.AddComponent<ButtonsGrid>().Set("mainScreenButton", mainMenu).Set("quitButton", quit);
		MenuClickable("Reset Progress", panel.transform).AddComponent<ResetPlayerPrefs>();
		MenuClickable("Reset Storage", panel.transform).AddComponent<StorageReset>();
	}

	static GameObject MenuClickable(string name, Transform parent) {
		GameObject go = Object(name, parent);
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>();
		return go;
	}

	static GameObject MenuKeyButton(string name, Transform parent, ResetToSelected reset) {
		GameObject go = MenuClickable(name, parent);
		go.AddComponent<HoverToSelected>();
		go.AddComponent<AISKeyNavigation>().onChange.Add(new EventDelegate(reset, "OnKeyNavigation"));
		return go;
	}

	// A window that hides itself at the start and tells the escape handlers what its screen allows.
	static UIPanel MenuWindow(string name, Transform parent, bool back, bool optionsCollider) {
		GameObject go = Object(name, parent);
		UIPanel panel = go.AddComponent<UIPanel>();
		MenuEscape(go, back, false, optionsCollider);
		go.AddComponent<InitialHidden>().Set("startDisabled", true);
		return panel;
	}

	static void MenuEscape(GameObject go, bool back, bool optionsKeyboard, bool optionsCollider) {
		go.AddComponent<EscapeHandler>().Set("backButtonColliderEnabled", back).Set("backButtonKeyboardEnabled", back)
			.Set("optionsKeyboardEnabled", optionsKeyboard).Set("optionsColliderEnabled", optionsCollider);
	}

	static OptionDone MenuDone(Transform panel) {
		GameObject go = MenuClickable("Done", panel);
		go.AddComponent<UIKeyBinding>().keyCode = KeyCode.Escape;
		return go.AddComponent<OptionDone>();
	}
}
