using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's events become GameAnalytics design events with the ids AnalyticsManager builds.
public class AnalyticsTests : GameTest {
	static GameObject Selection(string path) { return GameObject.Find("UI Root (2D) - Selection/" + path); }
	static List<GA.GAEvent> Events(string id) { return GA.API.Events.Where(e => e.eventID == id).ToList(); }
	static float Value(string id) { return Events(id).Single().value.Value; }


	// From the main scene into "Selection", the Dwarf on the wheel, through the enter button's fade into the dungeon.
	static void EnterLevel1() {
		Boot();
		GameManager.Instance.LoadLevelSelected("Level 1");
		Assert.True(EngineHost.RunUntil(() => Selection("Enter Dungeon") != null && Selection("Enter Dungeon").collider.enabled, 20));
		UICamera.Click(Selection("Units/Dwarf Home/Dwarf"));
		UICamera.Click(Selection("Wheel/Slot 1"));
		bool faded = false;
		Messenger.AddListener("FadeFinished", () => faded = true);
		Assert.True(UICamera.Click(Selection("Enter Dungeon")));
		Assert.True(EngineHost.RunUntil(() => faded, 200));
		EngineHost.RunSeconds(0.5f);
	}

	// The area follows the Selection's UpdateGAArea on its load, the dungeon's once the fade into the dungeon ends.
	[Fact]
	public void ALevelPlayedFromTheSelectionReportsItsDesignEvents() {
		EnterLevel1();
		Assert.Equal(1f, Value("minions:selection:Melee:Dwarf"));
		Assert.Equal(1f, Value("minions:selection:Dwarf:Melee"));
		Assert.Equal("Selection:Level 1", Events("minions:selection:Melee:Dwarf")[0].area);
		Assert.Equal("Level 1", GA.SettingsGA.CustomArea);
		Assert.Null(GameObject.Find("GA Area"));

		// The start; with the mana grown, a Dwarf placed from the dial by the gold.
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.Equal("Level 1", Events("levels:Swynholt:Level 1:started").Single().area);
		Assert.Single(Events("levels:Swynholt:started"));
		EngineHost.RunSeconds(5.2f);
		Vector3 point = new Vector3(7f, 0f, 1f);
		FingerGestures.Tap(Camera.main.WorldToScreenPoint(point));
		EngineHost.RunFrames(2);
		Transform menu = GameObject.Find("Popup Menu").transform.Find("New Unit Menu");
		UICamera.Click(menu.Find("Selection").gameObject);
		GA.GAEvent spawned = Events("minions:spawned:Melee").Single();
		Assert.True(Vector3.Distance(point, spawned.position.Value) < 0.01f);

		// The Dwarf and a goblin fall where they fight; the end reports every class and race used, then the outcome.
		string end = null;
		Messenger<string, int>.AddListener("LevelWon", (l, g) => end = "won");
		Messenger<string>.AddListener("LevelLost", l => end = "lost");
		Assert.True(EngineHost.RunUntil(() => end != null, 30 * 120));
		Assert.True(Vector3.Distance(point, Events("kills:mobs").First().position.Value) < 2f);
		Assert.Single(Events("kills:minions"));
		Assert.Equal(1f, Value("minions:used:Melee:Dwarf"));
		Assert.Equal(1f, Value("minions:used:Dwarf:Melee"));
		Assert.Equal(0f, Value("minions:used:Range:Elf"));
		Assert.Equal("lost", end);
		Assert.Single(Events("levels:Swynholt:Level 1:completed:lost"));
		Assert.Equal("levels:Swynholt:completed:lost", GA.API.Events.Last().eventID);
	}

	// The tutorial goes under its fixed name without the level lookup; a level won reports its ending gold; a quit names
	// the level being played (looked up in any case).
	[Fact]
	public void TheTutorialHasAFixedNameAndALevelWonReportsItsGold() {
		Boot();
		GameManager.Instance.LevelName = "Tutorial";
		Messenger.Broadcast("OnGameStart");
		Messenger<string>.Broadcast("LevelLost", "Tutorial");
		Messenger.Broadcast("QuitLevel");
		GameManager.Instance.LevelName = "Level 5";
		Messenger.Broadcast("OnGameStart");
		Messenger<string, int>.Broadcast("LevelWon", "level 5", 60);
		Messenger.Broadcast("QuitLevel");
		Assert.Equal(new[] { "levels:Tutorial:started", "levels:Tutorial:completed:lost", "levels:Tutorial:quit",
			"levels:Barrowhaven:Level 5:started", "levels:Barrowhaven:started", "levels:Barrowhaven:Level 5:completed:won:ending_gold",
			"levels:Barrowhaven:completed:won", "levels:Barrowhaven:Level 5:quit", "levels:Barrowhaven:quit" },
			GA.API.Events.Select(e => e.eventID));
		Assert.Equal(60f, Value("levels:Barrowhaven:Level 5:completed:won:ending_gold"));
	}

	// Store outcomes name the item (the demo store sends none; Unibill's callbacks would); an upgrade names level, class
	// and race both ways round; an error keeps its severity.
	[Fact]
	public void StoreOutcomesUpgradesAndErrorsGetTheirIds() {
		Boot();
		PurchasableItem item = Unibiller.GetPurchasableItemById(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Brown));
		foreach (string outcome in new[] { "Purchased", "Cancelled", "Failed" }) Messenger<PurchasableItem>.Broadcast("StoreItem" + outcome, item);
		Messenger<BaseConfig, int>.Broadcast("UpgradeMinion", Scenes.Minion("Elf"), 2);
		Messenger<AnalyticsManager.Severity, string>.Broadcast("ErrorEvent", AnalyticsManager.Severity.warning, "low memory");
		Assert.Equal(new[] { "store:item:" + item.name + ":purchase", "store:item:" + item.name + ":cancel", "store:item:" + item.name + ":fail",
			"minions:upgraded:2:Range:Elf", "minions:upgraded:2:Elf:Range", "low memory" }, GA.API.Events.Select(e => e.eventID));
		Assert.Equal("error:warning", GA.API.Events.Last().category);
	}
}
