// The start: does the host's part (scenes, device) and runs the game's own code in the engine stand-in. It boots
// "Main Scene" and plays one level as a player would: clicks on the real buttons, taps on the ground; or runs the
// trailer, the developer tools or the showcase scene named on its command line.
using System;
using UnityEngine;

public static class Program {
	static string outcome;
	static int kills, lost;

	public static int Main(string[] args) {
		string level = args.Length > 0 ? args[0] : "Level 1";
		EngineHost.PlayerPrefsFile = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		Scenes.RegisterAll();
		Application.LoadLevel(Scenes.MainScene);
		EngineHost.RunSeconds(1f);
		Console.WriteLine("Booted " + Application.loadedLevelName + ", run " + AISPlayerPrefs.GetInt("times_run"));
		if (Array.IndexOf(shows, level) >= 0) return Show(level);
		Messenger<string, int>.AddListener("LevelWon", (name, gold) => outcome = name + " won with " + gold + " gold");
		Messenger<string>.AddListener("LevelLost", name => outcome = name + " lost");
		Messenger<bool, Vector3>.AddListener("UnitKilled", (isMob, at) => { if (isMob) kills++; else lost++; });

		// Play, the first dungeon set, then "Next" until the set that holds the level.
		Click("UI Root/Main Menu/Play");
		Click("UI Root/Dungeon List/Dungeon 1");
		Transform window = UIWindow.current.transform;
		while (window.Find(level) == null && window.Find("Next") != null) {
			Click(window.Find("Next").gameObject);
			window = UIWindow.current.transform;
		}
		if (window.Find(level) == null) return Fail("No level button for " + level);
		Click(window.Find(level).gameObject);
		EngineHost.RunSeconds(2f);
		if (Application.loadedLevelName == Scenes.MainScene) {
			Console.WriteLine(level + " is not playable: StoreManager.Purchase refused it (" + (StoreManager.Instance.CanMakePurchases ? "store on" : "demo build, purchases off") + ")");
			return 0;
		}

		// The army wheel: a unit each for the first slots, then into the dungeon.
		if (!EngineHost.RunUntil(() => Find("UI Root (2D) - Selection/Enter Dungeon") != null && Find("UI Root (2D) - Selection/Enter Dungeon").collider.enabled, 600)) return Fail("The dungeon did not load");
		for (int i = 0; i < Scenes.MinionNames.Length; i++) {
			string unit = Scenes.MinionNames[i];
			Click("UI Root (2D) - Selection/Units/" + unit + " Home/" + unit);
			Click("UI Root (2D) - Selection/Wheel/Slot " + (i + 1));
		}
		bool faded = false;
		Messenger.AddListener("FadeFinished", () => faded = true);
		Click("UI Root (2D) - Selection/Enter Dungeon");
		if (!EngineHost.RunUntil(() => faded, 600)) return Fail("The cross fade did not finish");
		Console.WriteLine("Entered " + level + " with " + string.Join(", ", Scenes.MinionNames) + "; gold " + SceneManager.Instance.GoldAmount + ", mana " + SceneManager.Instance.ManaAmount);

		// Start, then a minion on the way to the gold each time the mana has grown (a ground tap opens the dial, a
		// turn picks the unit).
		Click("Dungeon UI/StartPause");
		Vector3[] spots = { new Vector3(5.5f, 0f, 1.5f), new Vector3(6.5f, 0f, 0.5f), new Vector3(7.5f, 0f, 0.5f) };
		for (int i = 0; i < spots.Length; i++) {
			EngineHost.RunSeconds(5f);
			Place(i, spots[i]);
		}
		Console.WriteLine("Placed minions: " + Minions() + "; gold " + SceneManager.Instance.GoldAmount + ", mana " + SceneManager.Instance.ManaAmount);
		if (!EngineHost.RunUntil(() => outcome != null, 30 * 600)) return Fail("The level did not end");
		Console.WriteLine(outcome + "; mobs killed: " + kills + ", minions lost: " + lost + ", gold left " + SceneManager.Instance.GoldAmount);
		Console.WriteLine("Saved: " + level + " status " + GameManager.Instance.GetLevelCompletionStatus(level) + ", best gold " + AISPlayerPrefs.GetInt(level + "-Gold"));
		AISPlayerPrefs.Save();
		return 0;
	}

	static readonly string[] shows = { Scenes.TrailerScene, Scenes.DevToolsScene, Scenes.ShowcaseScene };

	// A scene that is not a level, run with what its parts react to while the log prints (EngineHost.Echo).
	static int Show(string scene) {
		// The showcase stages its units in Level 1's dungeon.
		if (scene == Scenes.ShowcaseScene) GameManager.Instance.LevelName = "Level 1";
		Application.LoadLevel(scene);
		EngineHost.RunFrames(2);
		if (scene == Scenes.TrailerScene) {
			// To its end: MusicTrigger fades the director's music, then turns the camera off.
			AudioSource music = Find("Director").GetComponent<AudioSource>();
			Camera camera = Camera.main;
			while (camera.enabled && Time.timeSinceLevelLoad < 120f) {
				float volume = music.volume;
				EngineHost.RunSeconds(0.5f);
				if (music.volume != volume) Say("music volume " + music.volume.ToString("0.00") + ", the dwarf at x " + Find("Dwarf").transform.position.x.ToString("0.0"));
			}
			Say("camera off");
		} else if (scene == Scenes.DevToolsScene) {
			Transform ui = Find("UI Root (2D) - Info").transform;
			foreach (string button in new[] { "Clear Cache", "Transparency Picker/Forward", "Transparency Picker/Back", "Transparency Picker/Back", "Store/Buy" })
				Say(button + (UICamera.Click(ui.Find(button).gameObject) ? " clicked; window " + UIWindow.current.name : " refused the click"));
			Say("Debug Info shown: " + ui.Find("Debug Info").gameObject.activeSelf + ", Touch Hint shown: " + ui.Find("Touch Hint").gameObject.activeSelf);
			EngineHost.RunSeconds(6f);
		} else {
			// The staged dwarf's animation keys and sound buttons; the hero walked right by the D key, its model's next clip.
			EngineHost.RunSeconds(1f);
			Transform dwarf = Find("Showcase/dwarfMelee").transform.GetChild(0), hero = Find("Hero").transform;
			foreach (KeyCode key in new[] { KeyCode.G, KeyCode.J }) Key(key, dwarf.animation, "attack", "walk");
			foreach (string sound in new[] { "MELEE", "RANGE", "DIE" }) Click(dwarf.Find(sound + " Sound").gameObject);
			Func<string> where = () => "hero at " + hero.position + ", follow camera at " + Find("Follow Camera").transform.position + ", squared distance " + Find("Distance").GetComponent<FindDistance>().distance;
			Say(where());
			EngineHost.HoldKey(KeyCode.D, true);
			EngineHost.RunSeconds(0.5f);
			EngineHost.HoldKey(KeyCode.D, false);
			EngineHost.RunFrames(1);
			Say("D held 0.5 s: " + where());
			Key(KeyCode.DownArrow, hero.Find("Model").animation, "idle", "walk", "attack");
			Say("Body: " + hero.Find("Body").childCount + " child left, " + hero.Find("Body").GetComponent<SkinnedMeshRenderer>().bones.Length + " bones combined");
		}
		return 0;
	}

	static void Key(KeyCode key, Animation animation, params string[] clips) {
		EngineHost.PressKey(key);
		EngineHost.RunFrames(2);
		Say(key + ": " + animation.name + " plays " + (Array.Find(clips, animation.IsPlaying) ?? "nothing"));
	}

	static void Say(string line) { Console.WriteLine(Time.timeSinceLevelLoad.ToString("0.0") + " s: " + line); }

	static GameObject Find(string path) { return GameObject.Find(path); }

	static void Click(string path) {
		GameObject go = Find(path);
		if (go == null) throw new InvalidOperationException("No object at " + path);
		Click(go);
	}

	static void Click(GameObject go) {
		if (!UICamera.Click(go)) throw new InvalidOperationException("Could not click " + go.name);
		EngineHost.RunSeconds(0.5f);
	}

	// A tap on the ground, then the new-unit dial turned by the slot's angle and its selection clicked.
	static void Place(int slot, Vector3 point) {
		FingerGestures.Tap(Camera.main.WorldToScreenPoint(point));
		EngineHost.RunFrames(2);
		Scenes.TurnDial("New Unit Menu", slot * 45f);
		if (!UICamera.Click(Find("Popup Menu").transform.Find("New Unit Menu/Selection").gameObject)) Console.WriteLine("The dial refused slot " + slot + ": not enough gold or mana");
		EngineHost.RunSeconds(0.5f);
	}

	static string Minions() {
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		foreach (Transform t in PathologicalGames.PoolManager.Pools["minions"]) names.Add(t.name);
		return string.Join(", ", names);
	}

	static int Fail(string why) {
		Console.WriteLine(why);
		return 1;
	}
}
