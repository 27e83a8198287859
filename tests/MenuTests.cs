/*
 * Drives the main menu's window stack by clicks and keys and checks which panel UIWindow.current
 * holds afterwards. UI finds children of "UI Root" and Options finds children of the object tagged
 * OptionsWindow, so inactive windows are reachable. Click and Key wait half a second after the
 * input so window transitions end before the next assertion. Quitting is read from
 * EngineHost.QuitRequested, and leaving a level is traced through the loading scene back to the
 * main scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// A missing path throws when .gameObject is read on the null result.
	/// </summary>
	static GameObject UI(string path) { return GameObject.Find("UI Root").transform.Find(path).gameObject; }
	static GameObject Options(string path) { return GameObject.FindWithTag("OptionsWindow").transform.Find(path).gameObject; }
	static UIPanel Panel(string name) { return UI(name).GetComponent<UIPanel>(); }

	static void Click(GameObject go) {
		// UICamera.Click returns false for an object that takes no clicks, and the message names
		// it.
		Assert.True(UICamera.Click(go), go.name + " is not clickable");
		EngineHost.RunSeconds(0.5f);
	}

	static void Key(KeyCode key) {
		EngineHost.PressKey(key);
		// One frame lets the key be read; the half second lets the window change finish.
		EngineHost.RunFrames(1);
		EngineHost.RunSeconds(0.5f);
	}

	[Fact]
	public void MenuButtonsMoveThroughTheWindowStack() {
		Boot();
		UIPanel menu = Panel(Scenes.MainMenu), dungeons = Panel(Scenes.DungeonList), levels = Panel(Scenes.LevelList);
		Collider back = UI("Back Button").collider;
		Assert.Same(menu, UIWindow.current);
		Assert.False(dungeons.gameObject.activeSelf);
		// The shared back button takes clicks only while a window sits above the main menu.
		Assert.False(back.enabled);

		Click(UI("Main Menu/Play"));
		Assert.Same(dungeons, UIWindow.current);
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(back.enabled);
		Click(UI("Dungeon List/Dungeon 1"));
		Assert.Same(levels, UIWindow.current);
		Click(UI(Scenes.LevelList + "/Back"));
		Assert.Same(dungeons, UIWindow.current);
		Click(back.gameObject);
		Assert.Same(menu, UIWindow.current);
		Assert.False(back.enabled);

		Click(UI("Main Menu/Play"));
		Click(UI("Dungeon List/Back"));
		Assert.Same(menu, UIWindow.current);
		Click(UI("Main Menu/Play"));
		Click(UI("Dungeon List/Dungeon 1"));
		// Close empties the whole stack, where Back pops one window.
		Click(UI(Scenes.LevelList + "/Close"));
		Assert.Null(UIWindow.current);
		Assert.False(levels.gameObject.activeSelf);
		Assert.False(dungeons.gameObject.activeSelf);
	}

	[Fact]
	public void EscapeGoesWhereTheWindowsEscapeHandlerSays() {
		Boot();
		// The main menu gives the escape key to the options, the dungeon list to the back button.
		Key(KeyCode.Escape);
		Assert.Same(Options(Scenes.OptionsPanel).GetComponent<UIPanel>(), UIWindow.current);
		Key(KeyCode.Escape);
		Assert.Same(Panel(Scenes.MainMenu), UIWindow.current);
		Click(UI("Main Menu/Play"));
		// On the dungeon list escape acts as Back, and the options stay closed.
		Key(KeyCode.Escape);
		Assert.Same(Panel(Scenes.MainMenu), UIWindow.current);
		Assert.False(Options(Scenes.OptionsPanel).activeSelf);
	}

	[Fact]
	public void KeyboardSelectionFollowsKeysAndHoverAndComesBack() {
		Boot();
		GameObject play = UI("Main Menu/Play"), quit = UI("Main Menu/Quit");
		Assert.Same(play, UICamera.selectedObject);
		Key(KeyCode.DownArrow);
		Assert.Same(quit, UICamera.selectedObject);
		// Hovering moves the selection to the hovered button.
		Assert.True(UICamera.Hover(play, true));
		Assert.Same(play, UICamera.selectedObject);
		// From Play, Down moves to Quit and Return presses it.
		Key(KeyCode.DownArrow);
		Key(KeyCode.Return);
		Assert.Same(Panel(Scenes.QuitPanelName), UIWindow.current);
		// Back on the menu, the button reached by the keys is selected again.
		Click(UI("Quit Panel/Done"));
		Assert.Same(Panel(Scenes.MainMenu), UIWindow.current);
		// The keyboard selection returns to Quit, the last button chosen before the quit panel
		// opened.
		Assert.Same(quit, UICamera.selectedObject);
	}

	[Fact]
	public void QuitPanelGoesBackOrQuits() {
		Boot();
		Click(UI("Main Menu/Quit"));
		Assert.Same(Panel(Scenes.QuitPanelName), UIWindow.current);
		Click(UI("Quit Panel/No"));
		Assert.Same(Panel(Scenes.MainMenu), UIWindow.current);
		// The host records a quit request instead of exiting.
		Assert.False(EngineHost.QuitRequested);
		Click(UI("Main Menu/Quit"));
		Click(UI("Quit Panel/Yes"));
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void OptionsCloseOnlyTheWindowsThatAskForIt() {
		Boot();
		UIPanel options = Options(Scenes.OptionsPanel).GetComponent<UIPanel>();
		// The dungeon list stays behind the options and comes back after them.
		Click(UI("Main Menu/Play"));
		Click(Options("Options Button"));
		Assert.Same(options, UIWindow.current);
		Click(Options("Options Panel/Done"));
		Assert.Same(Panel(Scenes.DungeonList), UIWindow.current);

		// The quit panel closes for the options; with nothing behind, Done closes the options too.
		Click(UI("Dungeon List/Back"));
		Click(UI("Main Menu/Quit"));
		Click(Options("Options Button"));
		Assert.Same(options, UIWindow.current);
		// Options close the quit panel but not the dungeon list; with nothing left behind, Done
		// leaves no window current.
		Assert.False(UI(Scenes.QuitPanelName).activeSelf);
		Click(Options("Options Panel/Done"));
		Assert.Null(UIWindow.current);
		Assert.False(options.gameObject.activeSelf);
		Assert.False(UI(Scenes.MainMenu).activeSelf);
	}

	[Fact]
	public void MainMenuLeavesALevelAndReopensTheDungeonList() {
		Boot();
		EngineHost.RunSeconds(1f);
		// On the main screen the options have no way out of a level.
		Click(Options("Options Button"));
		// The options' Main Menu button is hidden while the main scene is loaded.
		Assert.False(Options("Options Panel/Main Menu").activeSelf);
		Click(Options("Options Panel/Done"));

		LoadLevel1(10);
		Click(Options("Options Button"));
		// The options button stops taking clicks while the options are open, and after Main Menu
		// it takes them again.
		Assert.False(Options("Options Button").collider.enabled);
		UICamera.Click(Options("Options Panel/Main Menu"));
		Assert.Null(UIWindow.current);
		Assert.True(Options("Options Button").collider.enabled);
		Assert.Equal("Main Scene", GameManager.Instance.LevelName);
		Assert.True(GameManager.Instance.StartWithDungeonsDisplayed);
		// Leaving a level logs an analytics quit event whose id names the level.
		Assert.Contains(GA.API.Events, e => e.eventID == "levels:Swynholt:Level 1:quit");

		// The loading scene ends in the main scene, which opens the dungeon list after its delay.
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == Scenes.MainScene, 300));
		// At 0.4 seconds the menu is still current; by 0.6 seconds the dungeon list has opened.
		EngineHost.RunSeconds(0.4f);
		Assert.Same(Panel(Scenes.MainMenu), UIWindow.current);
		EngineHost.RunSeconds(0.2f);
		Assert.Same(Panel(Scenes.DungeonList), UIWindow.current);
		Click(Options("Options Button"));
		Assert.False(Options("Options Panel/Main Menu").activeSelf);
	}

	[Fact]
	public void ShowButtonWithoutPanelFailsAtStart() {
		Boot();
		// A Show button with no nextPanel logs an error on its first frame.
		Scenes.Object("Broken", GameObject.Find("UI Root").transform).AddComponent<UIWindowButton>();
		EngineHost.RunFrames(1);
		Assert.Contains(EngineHost.Log, l => l.Contains("Must have nextPanel assigned for action of Show"));
	}
}
