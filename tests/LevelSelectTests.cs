/*
 * Opens the main scene's level windows and checks what each level entry shows and does when
 * clicked. Window shows a panel under "UI Root" through UIWindow and waits half a second, so
 * entries are queried after the window has opened. Clicks are checked through the LevelSelected
 * message, UIWindow.current and GameManager's level fields. Level status and best gold are written
 * to AISPlayerPrefs before Boot, so the main scene reads them when it builds.
 */
using UnityEngine;
using Xunit;

// The level windows of the main scene.
public class LevelSelectTests : GameTest {
	static Transform Window(string name) {
		// Transform.Find reaches panels that are still inactive, which GameObject.Find would skip.
		UIPanel panel = GameObject.Find("UI Root").transform.Find(name).GetComponent<UIPanel>();
		UIWindow.Show(panel);
		EngineHost.RunSeconds(0.5f);
		return panel.transform;
	}

	[Fact]
	public void AGreenLevelsButtonShowsTheLoadingWindowAndLoadsTheLevel() {
		Boot();
		string selected = null;
		Messenger<string>.AddListener("LevelSelected", level => selected = level);
		Transform green = Window("Dungeons Green");

		Assert.True(UICamera.Click(green.Find("Level 7").gameObject));
		Assert.Equal("Level 7", selected);
		Assert.Equal("Level 7", GameManager.Instance.LevelTitle);
		Assert.Equal("Loading Panel", UIWindow.current.name);
		// LevelName stays on the main scene until the loading window is open; only then does it
		// become the level.
		Assert.Equal("Main Scene", GameManager.Instance.LevelName);

		// Once the loading window is open the level is requested, through the loading scene.
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == Scenes.LoadingScene, 60));
		Assert.Equal("Level 7", GameManager.Instance.LevelName);
		Assert.Equal(GameManager.LevelStatus.STARTED, GameManager.Instance.GetLevelCompletionStatus("Level 7"));
	}

	[Fact]
	public void ALevelOfAnotherSetIsLockedAndAsksTheStoreWhichTheDemoRefuses() {
		Boot();
		string selected = null;
		Messenger<string>.AddListener("LevelSelected", level => selected = level);
		Transform brown = Window("Dungeons Brown");
		Transform level2 = brown.Find("Level 2");
		Assert.True(level2.Find("Locked").GetComponent<UISprite>().enabled);

		Assert.True(UICamera.Click(level2.gameObject));
		EngineHost.RunSeconds(1f);
		// A locked level broadcasts no LevelSelected, keeps its window current and stays in the
		// main scene.
		Assert.Null(selected);
		Assert.Equal("Dungeons Brown", UIWindow.current.name);
		Assert.Equal(Scenes.MainScene, Application.loadedLevelName);

		// A green level carries no lock.
		Transform green = Window("Dungeons Green");
		Assert.False(green.Find("Level 1/Locked").GetComponent<UISprite>().enabled);
	}

	[Fact]
	public void StarsFollowTheDifficultyAndLabelsTheLevelsState() {
		// These writes come before Boot so the windows are built from them.
		AISPlayerPrefs.SetInt("Level 1", (int)GameManager.LevelStatus.STARTED);
		AISPlayerPrefs.SetInt("Level 7", (int)GameManager.LevelStatus.FINISHED);
		AISPlayerPrefs.SetInt("Level 7-Gold", 120);
		Boot();
		Transform green = Window("Dungeons Green");

		// Level 1 is easy (one star), Level 7 normal (two), Level 14 hard (four).
		Assert.Equal(new[] { true, false, false, false, false }, Stars(green.Find("Level 1")));
		Assert.Equal(new[] { true, true, false, false, false }, Stars(green.Find("Level 7")));
		Assert.Equal(new[] { true, true, true, true, false }, Stars(green.Find("Level 14")));

		// Each pair is New then Completed: Level 1, only started, shows neither; Level 7,
		// finished, shows Completed with its 120 score; Level 14, with no stored status, shows
		// New.
		Assert.Equal(new[] { false, false }, Labels(green.Find("Level 1")));
		Assert.Equal(new[] { false, true }, Labels(green.Find("Level 7")));
		Assert.Equal("Score : 120", green.Find("Level 7/Completed").GetComponent<UILabel>().text);
		Assert.Equal(new[] { true, false }, Labels(green.Find("Level 14")));
	}

	static bool[] Stars(Transform level) {
		bool[] on = new bool[5];
		// Reads Star 1 to Star 5 in order; a missing star throws.
		for (int i = 0; i < on.Length; i++) on[i] = level.Find("Star " + (i + 1)).GetComponent<UISprite>().enabled;
		return on;
	}

	static bool[] Labels(Transform level) {
		return new[] { level.Find("New").GetComponent<UILabel>().enabled, level.Find("Completed").GetComponent<UILabel>().enabled };
	}
}
