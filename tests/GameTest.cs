// Each test starts from a clean engine and clean plug-in state, with the host's scene builders registered.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	protected GameTest() {
		EngineHost.Reset();
		Messenger.Cleanup();
		EngineHost.Echo = false;
		Scenes.RegisterAll();
	}

	public void Dispose() {
		EngineHost.Reset();
		Messenger.Cleanup();
	}

	protected static void Boot() {
		Application.LoadLevel(Scenes.MainScene);
		EngineHost.RunFrames(3);
	}
}
