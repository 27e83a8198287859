// Each test starts from a clean engine and clean plug-in state, with the host's scene builders registered.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	protected GameTest() {
		Clear();
		EngineHost.Echo = false;
		Scenes.RegisterAll();
	}

	public void Dispose() {
		Clear();
	}

	static void Clear() {
		EngineHost.Reset();
		Messenger.Cleanup();
		FingerGestures.Reset();
		GA.API.Events.Clear();
		GA.SettingsGA.SetCustomArea(null);
		Unibiller.clearTransactions();
		GameCenterSingleton.Instance.RefusedScores.Clear();
		I2.Loc.LocalizationManager.CurrentLanguage = "English";
	}

	// "Level 1" loaded by itself (LoadDungeonScene adds the same scene to "Selection"), as the level GameManager plays.
	protected static void LoadLevel1(int frames) {
		GameManager.Instance.LevelName = "Level 1";
		Application.LoadLevel("Level 1");
		EngineHost.RunFrames(frames);
	}

	protected static void Boot() {
		Application.LoadLevel(Scenes.MainScene);
		EngineHost.RunFrames(3);
	}
}
