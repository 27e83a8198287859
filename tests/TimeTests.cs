/*
 * Tests load Level 1 through GameTest helpers and drive the dungeon UI's start/pause and speed
 * buttons. They check Time.timeScale, the Paused overlay, whether the main camera's UICamera takes
 * world input, and which half of the StartPause button shows. Pausing sets timeScale to 0, and
 * resuming restores the speed chosen before, while a "GameSpeedReset" broadcast returns to 1. An
 * application pause, the quit panel and the options panel also pause the game. Leaving a level
 * through the options' Main Menu ends in the main scene at normal speed.
 */
using UnityEngine;
using Xunit;

public class TimeTests : GameTest {
	static void Level() {
		Boot();
		LoadLevel1(10);
	}

	static GameObject Find(string path) { return GameObject.Find("Dungeon UI/" + path); }
	/// <summary>
	/// A half counts as shown when its Unpressed child is active.
	/// </summary>
	static bool Shown(string half) { return Find("StartPause").transform.Find(half + "/Unpressed").gameObject.activeSelf; }
	static bool Paused() { return GameObject.Find("Dungeon UI").transform.Find("Paused").gameObject.activeSelf; }
	/// <summary>
	/// World clicks pass through the main camera's UICamera, which is disabled while paused.
	/// </summary>
	static bool WorldInput() { return Camera.main.GetComponent<UICamera>().enabled; }

	[Fact]
	public void StartPauseButtonStartsPausesAndResumes() {
		Level();
		bool started = false;
		// Subscribed before the first click, which must raise it.
		TimeHandler.OnGameStart += () => started = true;
		GameObject button = Find("StartPause");
		Assert.True(Shown("Start"));
		Assert.False(Shown("Pause"));

		UICamera.Click(button);
		Assert.True(started);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("Pause"));
		Assert.False(Shown("Start"));

		UICamera.Click(button);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Paused());
		Assert.False(WorldInput());
		Assert.True(Shown("Start"));
		// With timeScale 0, Time.time stays fixed across the 30 frames.
		float t = Time.time;
		EngineHost.RunFrames(30);
		Assert.Equal(t, Time.time);

		UICamera.Click(button);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Paused());
		Assert.True(WorldInput());
		Assert.True(Shown("Pause"));
	}

	[Fact]
	public void SpeedButtonsStepTheSpeedsAndRefuseAtTheEnds() {
		Level();
		int up = 0, down = 0;
		Messenger.AddListener("GameSpeedIncrease", () => up++);
		Messenger.AddListener("GameSpeedDecrease", () => down++);
		GameObject faster = Find("Speed Faster"), slower = Find("Speed Slower");
		UILabel label = Find("Speed Changed/Label").GetComponent<UILabel>();
		// Pressing shows the pressed sprite; the release performs the first step, from 1 to 1.5.
		UICamera.Press(faster, true);
		Assert.True(faster.transform.Find("Pressed/Sprite").gameObject.activeSelf);
		Assert.False(faster.transform.Find("Unpressed/Sprite").gameObject.activeSelf);
		UICamera.Press(faster, false);
		Assert.False(faster.transform.Find("Pressed/Sprite").gameObject.activeSelf);
		Assert.True(faster.transform.Find("Unpressed/Sprite").gameObject.activeSelf);
		Assert.Equal(1.5f, Time.timeScale);

		// From 1.5 the clicks step to 2, 3.2 and 5, then stay at 5. That makes four increases
		// counted in all, since the two refused clicks broadcast nothing.
		float[] expected = { 2f, 3.2f, 5f, 5f, 5f };
		foreach (float speed in expected) {
			UICamera.Click(faster);
			Assert.Equal(speed, Time.timeScale);
		}
		Assert.Equal(4, up);
		Assert.Equal("Speed increased", label.text);

		// Eight steps down from 5 reach 0.33, so two of the ten clicks are refused.
		for (int i = 0; i < 10; i++) UICamera.Click(slower);
		Assert.Equal(0.33f, Time.timeScale);
		Assert.Equal(8, down);
		Assert.Equal("Speed decreased", label.text);

		// The label pops up after its delay and shrinks back later.
		Transform pop = label.transform.parent;
		// After its delay the label's parent is at full scale; a few seconds later it is back to
		// zero.
		EngineHost.RunFrames(45);
		Assert.Equal(Vector3.one, pop.localScale);
		EngineHost.RunSeconds(3f);
		Assert.Equal(Vector3.zero, pop.localScale);

		// A pause keeps the chosen speed for the resume; a reset goes back to normal speed.
		UICamera.Click(faster);
		GameObject button = Find("StartPause");
		// The level was never started here, so the first click starts it, the second pauses and
		// the third resumes at 0.5.
		UICamera.Click(button);
		UICamera.Click(button);
		Assert.Equal(0f, Time.timeScale);
		UICamera.Click(button);
		Assert.Equal(0.5f, Time.timeScale);
		Messenger.Broadcast("GameSpeedReset");
		Assert.Equal(1f, Time.timeScale);
		UICamera.Click(slower);
		// From the reset speed of 1, one slower step gives 0.9.
		Assert.Equal(0.9f, Time.timeScale);
	}

	[Fact]
	public void ApplicationPauseAndOpenPanelsPauseTheGame() {
		Boot();
		EngineHost.RunSeconds(1f);
		int pauses = 0;
		Messenger.AddListener("OnGamePause", () => pauses++);
		// Opening the quit panel broadcasts one OnGamePause.
		UICamera.Click(GameObject.Find(Scenes.MainMenu + "/Quit"));
		Assert.True(GameObject.Find(Scenes.QuitPanelName).activeSelf);
		Assert.Equal(1, pauses);

		LoadLevel1(10);
		GameObject button = Find("StartPause");
		UICamera.Click(button);
		// An application pause stops time and shows the overlay; returning resumes at speed 1.
		EngineHost.Pause(true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Paused());
		EngineHost.Pause(false);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Paused());
		// Paused by the player, then sent away and back: the game runs again, and the next click pauses it.
		UICamera.Click(button);
		EngineHost.Pause(true);
		EngineHost.Pause(false);
		Assert.Equal(1f, Time.timeScale);
		UICamera.Click(button);
		Assert.Equal(0f, Time.timeScale);
		// Resumes, so the options panel below starts from a running game.
		UICamera.Click(button);

		// The options panel pauses while open; its Done button resumes.
		UICamera.Click(GameObject.Find("Options Button"));
		// 15 frames let the panel open before its pause is checked.
		EngineHost.RunFrames(15);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Paused());
		Assert.False(WorldInput());
		UICamera.Click(GameObject.Find(Scenes.OptionsPanel + "/Done"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Paused());
		Assert.True(WorldInput());

		// Leaving the level from the options gives the speed back: the loading scene and the main menu run.
		EngineHost.RunFrames(15);
		UICamera.Click(GameObject.Find("Options Button"));
		EngineHost.RunFrames(15);
		UICamera.Click(GameObject.Find(Scenes.OptionsPanel + "/Main Menu"));
		// Allows up to 300 frames for the loading scene to lead to the main scene's dungeon list.
		Assert.True(EngineHost.RunUntil(() => UIWindow.current != null && UIWindow.current.name == Scenes.DungeonList, 300));
		Assert.Equal(Scenes.MainScene, Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}
}
