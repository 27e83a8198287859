using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class MinionTests : GameTest {
	static readonly Vector3 Barracks = Scenes.BarracksPosition;

	// The dungeon as the army wheel's done button and the cross fade leave it: the dial holds the army.
	static void Dungeon() {
		Boot();
		LoadLevel1(2);
		BaseConfig[] army = new BaseConfig[8];
		for (int i = 0; i < Scenes.MinionNames.Length; i++) army[i] = Scenes.Minion(Scenes.MinionNames[i]);
		Messenger<BaseConfig[]>.Broadcast("AssignSelections", army);
		Messenger.Broadcast("FadeFinished");
		EngineHost.RunSeconds(0.5f);
	}

	static GameObject Find(string path) { return GameObject.Find("Popup Menu").transform.Find(path).gameObject; }

	static void Tap(Vector3 world) {
		FingerGestures.Tap(Camera.main.WorldToScreenPoint(world));
		EngineHost.RunFrames(2);
	}

	// Drags the open dial by the given angle (clockwise slots come under the dongle) and clicks the selection.
	static void Choose(string menu, float degrees) {
		Scenes.TurnDial(menu, degrees);
		UICamera.Click(Find(menu + "/Selection"));
		EngineHost.RunSeconds(0.5f);
	}

	static void Place(int unit, Vector3 point) {
		Tap(point);
		Choose("New Unit Menu", unit * 45f);
	}

	static int Gold { get { return SceneManager.Instance.GoldAmount; } }
	static int Mana { get { return SceneManager.Instance.ManaAmount; } }
	static SpawnPool Pool(string name) { return PoolManager.Pools[name]; }
	static T Item<T>(string menu, int slot) where T : Component { return Find(menu + "/Dial").transform.GetChild(slot).GetComponent<T>(); }

	// A ground tap opens the new-unit dial at the tap; turning it to the Human and clicking pays and places one.
	[Fact]
	public void GroundTapDialTurnAndClickPlaceAMinionThatWalksIn() {
		Dungeon();
		int spawned = 0;
		Messenger<BaseConfig, Vector3>.AddListener("MinionSpawned", (c, p) => spawned++);
		Vector3 point = Barracks + new Vector3(-3f, 0f, 0f);
		Tap(point);
		Assert.True(Vector3.Distance(point, GameObject.Find("Teleport Marker").transform.position) < 0.01f);
		Choose("New Unit Menu", 90f);

		// Human: 25 gold; 10 mana grown by the distance 3 from the barracks: 10 + round(sqrt(3 + 1) * 10) = 30.
		Assert.Equal(75, Gold);
		Assert.Equal(0, Mana);
		Assert.Equal(1, spawned);
		Assert.Null(GameObject.Find("Teleport Marker"));
		Assert.False(Find("New Unit Menu").activeSelf);
		Transform minion = Pool("minions").Single();
		Assert.Equal("Human 0", minion.name);
		Assert.True(Vector3.Distance(Barracks, minion.position) < 0.01f);
		Assert.Equal(1, SceneManager.Instance.MinionsSpawnedCount[(int)UnitClass.Melee, (int)UnitRace.Human]);

		// It walks in once the game starts.
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.True(EngineHost.RunUntil(() => Vector3.Distance(minion.position, point) < 1f, 90));
	}

	// A tap on the placed minion opens its dial: upgrade, heal, move and delete.
	[Fact]
	public void MinionDialUpgradesHealsMovesAndDeletesTheTappedMinion() {
		Dungeon();
		Place(0, Barracks);
		Messenger<int>.Broadcast("ManaChanged", 40);
		Assert.Equal(80, Gold);
		Assert.Equal(50, Mana);
		Transform minion = Pool("minions").Single();
		MinionBase unit = minion.GetComponent<MinionBase>();
		int upgraded = -1;
		Messenger<BaseConfig, int>.AddListener("UpgradeMinion", (c, l) => upgraded = l);

		Tap(minion.position);
		Assert.True(Find("Existing Minion Menu").activeSelf);
		Choose("Existing Minion Menu", 90f);
		Assert.Equal(40, Gold);
		Assert.Equal(30, Mana);
		Assert.Single(Pool("effects"));
		Assert.Equal(0, unit.level);
		EngineHost.RunSeconds(1f);
		Assert.Equal(1, upgraded);
		Assert.Equal(1, unit.level);
		Assert.Equal(20, unit.costInMana);
		Assert.True(unit.levelPrefabs[1].activeSelf);
		Assert.False(unit.levelPrefabs[0].activeSelf);

		// A heal gives back 30% of the new level's 60 hitpoints.
		UISprite bar = Pool("health").Single().GetComponentInChildren<UISprite>();
		minion.GetComponent<UnitHealth>().Hit(30);
		Assert.Equal(0.5f, bar.fillAmount, 3);
		Tap(minion.position);
		Choose("Existing Minion Menu", 0f);
		Assert.Equal(0.8f, bar.fillAmount, 3);
		Assert.Equal(34, Gold);
		Assert.Equal(27, Mana);

		// Move: the floor shows the valid blocks until the next ground tap orders the walk.
		MeshRenderer floor = GameObject.Find("Valid Block").GetComponent<MeshRenderer>();
		Tap(minion.position);
		Choose("Existing Minion Menu", 270f);
		Assert.Equal("Highlight", floor.sharedMaterial.name);
		Vector3 to = Barracks + new Vector3(-2f, 0f, 2f);
		Tap(to);
		Assert.Equal("Floor", floor.sharedMaterial.name);
		Assert.False(Find("New Unit Menu").activeSelf);
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.True(EngineHost.RunUntil(() => Vector3.Distance(minion.position, to) < 1f, 90));

		// Delete gives the level's mana back and returns the minion to its pool.
		EngineHost.RunSeconds(0.5f);
		int mana = Mana;
		Tap(minion.position);
		Choose("Existing Minion Menu", 180f);
		Assert.Equal(mana + 20, Mana);
		Assert.False(minion.gameObject.activeSelf);
		Assert.Empty(Pool("minions"));
	}

	// A minion killed while it upgrades comes back from its pool as a new one: placed again (after the pool's four other
	// dwarves), it walks in walking.
	[Fact]
	public void AMinionKilledWhileItUpgradesWalksInWhenPlacedAgain() {
		Dungeon();
		Messenger<int>.Broadcast("GoldChanged", 200);
		Messenger<int>.Broadcast("ManaChanged", 300);
		Place(0, Barracks);
		Transform minion = Pool("minions").Single();
		Tap(minion.position);
		Choose("Existing Minion Menu", 90f);
		minion.GetComponent<AICombat>().Hit(1000, AttackType.Range);
		EngineHost.RunSeconds(11f);
		Assert.False(minion.gameObject.activeSelf);

		for (int i = 1; i <= 5; i++) Place(0, Barracks + new Vector3(-1.2f * i, 0f, 2f));
		Assert.True(minion.gameObject.activeSelf);
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.True(EngineHost.RunUntil(() => minion.GetComponent<Animation>().IsPlaying("walk"), 30));
	}

	// A move chosen and then left for a tap on another minion: that one's dial opens, the pending move and its highlight
	// are dropped, and the first minion's death leaves the new dial open.
	[Fact]
	public void ATapOnAnotherMinionDropsAPendingMoveAndTheFirstOnesDeathLeavesItsDialOpen() {
		Dungeon();
		Messenger<int>.Broadcast("ManaChanged", 100);
		Place(0, Barracks + new Vector3(-2f, 0f, 0f));
		Place(2, Barracks + new Vector3(-4f, 0f, 1f));
		Transform dwarf = Pool("minions").First(), human = Pool("minions").Last();
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		EngineHost.RunSeconds(3f);
		MeshRenderer floor = GameObject.Find("Valid Block").GetComponent<MeshRenderer>();

		Tap(dwarf.position + Vector3.up * 0.5f);
		Choose("Existing Minion Menu", 270f);
		Assert.Equal("Highlight", floor.sharedMaterial.name);
		Tap(human.position + Vector3.up * 0.5f);
		Assert.True(Find("Existing Minion Menu").activeSelf);
		Assert.Equal("Floor", floor.sharedMaterial.name);
		dwarf.GetComponent<AICombat>().Hit(1000, AttackType.Range);
		EngineHost.RunSeconds(0.5f);
		Assert.True(Find("Existing Minion Menu").activeSelf);
	}

	// A new unit's mana grows with the distance d from the barracks: base + round(sqrt(d + 1) * base * manaFactor);
	// heal (healCostFactor 15% of the level's cost), upgrade (the next level's cost) and delete (the level's mana back)
	// are priced from the tapped minion's level.
	[Fact]
	public void CostsFollowTheDistanceFromTheBarracksAndTheMinionsLevel() {
		Dungeon();
		UIMenuDialItem dwarf = Item<UIMenuDialItem>("New Unit Menu", 0);
		Tap(Barracks);
		Assert.Equal(20, dwarf.GoldCost);
		Assert.Equal(20, dwarf.ManaCost);
		Tap(Barracks);
		EngineHost.RunSeconds(0.3f);
		Vector3 far = Barracks + new Vector3(0f, 0f, 8f);
		Tap(far);
		Assert.Equal(40, dwarf.ManaCost);
		Tap(far);
		EngineHost.RunSeconds(0.3f);
		SceneManager.Instance.manaFactor = 0.5f;
		Tap(far);
		Assert.Equal(25, dwarf.ManaCost);
		Assert.Equal(20, dwarf.GoldCost);
		Tap(far);
		EngineHost.RunSeconds(0.3f);

		Place(0, Barracks);
		Messenger<int>.Broadcast("GoldChanged", 100);
		Messenger<int>.Broadcast("ManaChanged", 100);
		Transform minion = Pool("minions").Single();
		string menu = "Existing Minion Menu";
		int[][] perLevel = { new[] { 3, 2, 40, 20, -10 }, new[] { 6, 3, 60, 30, -20 } };
		for (int level = 0; level < 2; level++) {
			Tap(minion.position);
			UIMenuDialItem heal = Item<UIMenuDialItem>(menu, 0), upgrade = Item<UIMenuDialItem>(menu, 1);
			Assert.Equal(perLevel[level], new[] { heal.GoldCost, heal.ManaCost, upgrade.GoldCost, upgrade.ManaCost, Item<UIMenuDialItem>(menu, 2).ManaCost });
			Assert.Equal(0, Item<UIMenuDialItem>(menu, 3).ManaCost + Item<UIMenuDialItem>(menu, 3).GoldCost);
			Choose(menu, 90f);
			EngineHost.RunSeconds(1f);
		}
		Tap(minion.position);
		Choose(menu, 180f);
		Assert.Equal("+30 mana", Find(menu + "/Selection/Mana").GetComponent<UILabel>().text);
		Assert.Equal("0 gold", Find(menu + "/Selection/Gold").GetComponent<UILabel>().text);
	}

	// A click on an item the player cannot pay (mana or gold short) charges and places nothing, and the dial stays open;
	// a minion at its last level takes no upgrade whatever is held.
	[Fact]
	public void UnaffordableItemsAndUpgradesPastTheLastLevelAreRefused() {
		Dungeon();
		GameObject newUnit = Find("New Unit Menu");
		GameObject select = Find("New Unit Menu/Selection");
		Messenger<int>.Broadcast("ManaChanged", -15);
		Place(0, Barracks);
		Assert.False(Item<UIMenuDialItem>("New Unit Menu", 0).CanAfford);
		Assert.Equal(Color.gray, select.GetComponentInChildren<UILabel>().color);
		Assert.True(newUnit.activeSelf);
		Assert.Equal(100, Gold);
		Assert.Equal(15, Mana);
		Assert.Empty(Pool("minions"));

		Messenger<int>.Broadcast("GoldChanged", -90);
		Messenger<int>.Broadcast("ManaChanged", 100);
		EngineHost.RunFrames(1);
		UICamera.Click(select);
		Assert.Equal(10, Gold);
		Assert.Equal(115, Mana);
		Assert.Empty(Pool("minions"));

		Messenger<int>.Broadcast("GoldChanged", 300);
		EngineHost.RunFrames(1);
		UICamera.Click(select);
		EngineHost.RunSeconds(0.5f);
		Assert.False(newUnit.activeSelf);
		MinionBase unit = Pool("minions").Single().GetComponent<MinionBase>();
		Assert.Equal(290, Gold);

		// Dwarf levels: 1 (bought), 2 (40 gold), 3 (60 gold, the last).
		for (int i = 0; i < 3; i++) {
			Tap(unit.transform.position);
			Choose("Existing Minion Menu", 90f);
			EngineHost.RunSeconds(1f);
		}
		Assert.Equal(2, unit.level);
		Assert.Equal(190, Gold);
		Assert.False(unit.CheckCanUpgrade());
		Assert.False(Item<UIMenuDialItem>("Existing Minion Menu", 1).CanAfford);
		Assert.True(Find("Existing Minion Menu").activeSelf);
	}
}
