using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The developer tools do what they say.
public class DevToolsTests : GameTest {
	static void Click(string name) { Assert.True(UICamera.Click(GameObject.Find("UI Root (2D) - Info/" + name))); }
	static int Logged(string line) { return EngineHost.Log.Count(l => l == line); }

	static string[] Dump() {
		int from = EngineHost.Log.Count;
		Click("Dump Prefs");
		return EngineHost.Log.Skip(from).Single(l => l.StartsWith("PlayerPrefs dump:")).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
	}

	[Fact]
	public void TheToolsDumpTestAndChangeWhatTheyName() {
		Boot();
		string green = LevelLookup.GetStoreIdForCode(LevelLookupTypes.Green);
		Unibiller.RecordPurchaseForTest(green);
		AISPlayerPrefs.SetDictionary("box1", new Dictionary<string, string> { { "0", "Dwarf" } });
		Application.LoadLevel(Scenes.DevToolsScene);
		EngineHost.RunFrames(2);

		// The prefs tests log what they read back: the stored string, and the alias's fixed answer.
		Assert.Equal(1, Logged("Warning: ***** MyKey is Some value here"));
		Assert.Equal(1, Logged("Warning: **** 1234"));

		// The dump lists the boot's keys (missing ones as -999), the boxes and each set's purchase count.
		string[] dump = Dump();
		Assert.Equal(1, Logged("Dump Prefs : OnClick : "));
		Assert.Contains("times_run: 1", dump);
		Assert.Contains("NewsId: -999", dump);
		Assert.Contains("Level 40: -999     gold : -999", dump);
		Assert.Contains("box1: count: 1", dump);
		Assert.Contains("box2: not stored", dump);
		Assert.Contains(green + " has now been purchased 1 times.", dump);
		Click("Reset Purchases");
		Assert.Contains(green + " has now been purchased 0 times.", Dump());

		// Each button steps its own alpha by 10 within 0..255 and wraps: up from 255 gives 0.
		UISprite frame = GameObject.Find("UI Root (2D) - Info/Frame").GetComponent<UISprite>();
		UILabel alpha = GameObject.Find("UI Root (2D) - Info/Alpha").GetComponent<UILabel>();
		Click("Alpha Down");
		Assert.Equal("Alpha: 245", alpha.text);
		Assert.Equal(245f / 255f, frame.color.a, 4);
		Click("Alpha Up");
		Assert.Equal("Alpha: 0", alpha.text);
		Assert.Equal(0f, frame.color.a);

		// The transparency toggle swaps the cameras; the screenshot setup hides the info root's widgets.
		Click("Transparency");
		Assert.False(GameObject.Find("UI Root (2D) - Info/Camera").camera.enabled);
		Assert.True(GameObject.Find("Glass Camera").camera.enabled);
		Click("Screenshot");
		Assert.All(GameObject.Find("UI Root (2D) - Info").GetComponentsInChildren<UIWidget>(), w => Assert.False(w.enabled));
	}

	// MobStartup stages each unit its children name; the staged mob, given the scene's counter, its point as the exit and
	// a path, walks to the gold once the game starts. The start sets the timing logger going.
	[Fact]
	public void TheShowcaseStagesTheNamedUnitsAndTheStartSetsTheTimersLogging() {
		Boot();
		GameManager.Instance.LevelName = "Level 1";
		Application.LoadLevel(Scenes.ShowcaseScene);
		EngineHost.RunFrames(2);
		Transform showcase = GameObject.Find("Showcase").transform;
		Transform goblin = showcase.Find("goblinMelee").GetChild(0);
		Assert.True(goblin.name.StartsWith("Goblin") && goblin.name.EndsWith(" 0"));
		Assert.Equal(showcase.Find("goblinMelee").position, goblin.position);
		Assert.Equal(0, showcase.Find("Light").childCount);

		// Half a second on, the minions show their third level's model.
		MinionBase dwarf = showcase.Find("dwarfMelee").GetComponentInChildren<MinionBase>();
		Assert.EndsWith(" 1", showcase.Find("elfRange").GetChild(0).name);
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(2, dwarf.level);
		Assert.Equal(new[] { false, false, true }, dwarf.levelPrefabs.Select(p => p.activeSelf));

		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		EngineHost.RunSeconds(1f);
		Assert.Equal(3, Logged("** .5 fired"));
		Assert.Equal(11, Logged("++ .1 fired"));
		Assert.True(Logged("frame fired") >= 30);
		EngineHost.RunSeconds(1f);
		Assert.True(Vector3.Distance(goblin.position, Scenes.GoldPosition) < Vector3.Distance(showcase.Find("goblinMelee").position, Scenes.GoldPosition) - 1f);
	}
}
