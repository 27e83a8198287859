// The start: does the host's part (scenes, device) and runs the game's own code in the engine stand-in.
using System;
using UnityEngine;

public static class Program {
	public static int Main(string[] args) {
		EngineHost.PlayerPrefsFile = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		Scenes.RegisterAll();
		Application.LoadLevel(Scenes.MainScene);
		EngineHost.RunSeconds(2f);
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
		Console.WriteLine("Run count: " + AISPlayerPrefs.GetInt("times_run") + ", levels in metadata: " + (GameManager.Instance.LevelsMetaData != null));
		AISPlayerPrefs.Save();
		return 0;
	}
}
