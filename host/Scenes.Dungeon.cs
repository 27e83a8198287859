// The green dungeon levels ("Level N" scenes, loaded additively into "Selection"): ground and walls, the A*
// grid, SceneManager, the wave spawner, the pools with the mob and minion prefabs, the HUD and the end-of-level dialog.
using System.Collections.Generic;
using Pathfinding;
using PathologicalGames;
using UnityEngine;

public static partial class Scenes {
	/// <summary>
	/// The entrance and the gold sit at opposite ends of the room's long axis, both at z 0, on
	/// either side of the middle wall, so units going from one to the other cannot walk straight
	/// across.
	/// </summary>
	public static readonly Vector3 EntrancePosition = new Vector3(-8f, 0f, 0f);
	public static readonly Vector3 GoldPosition = new Vector3(8f, 0f, 0f);
	public static readonly Vector3 ExitPosition = new Vector3(-8f, 0f, -4f);
	public static readonly Vector3 BarracksPosition = new Vector3(8f, 0f, -4f);
	/// <summary>
	/// The order of these names is the order of UnitsManager's minionConfigs and mobConfigs arrays,
	/// which are built from them further down.
	/// </summary>
	public static readonly string[] MinionNames = { "Dwarf", "Elf", "Human" };
	public static readonly string[] MobNames = { "Goblin", "Skeleton Archer" };

	// Scenes.Minions.cs: dials, MinionSpawner... under the dungeon's UI root.
	static partial void AddDungeonUI(Transform ui);
	// Scenes.Controls.cs: time controls, camera/gesture/audio parts on the camera rig (tagged CameraController) and the UI.
	static partial void AddDungeonCamera(Transform rig, Transform ui);
	// Scenes.Tutorial.cs: tips under the dungeon's UI root.
	static partial void AddDungeonTips(Transform ui);
	// Scenes.Store.cs: ShowLeaderboard in the end dialog ("OnShowEndGame"); the start/pause button's ShowAd is in Scenes.Controls.cs.
	static partial void AddDungeonAdsAndLeaderboard(Transform startPause, Transform endGame);

	/// <summary>
	/// Only the levels of Level 1 to Level 40 that LevelLookup calls "Green" get a builder. The
	/// level string is declared inside the loop, so each lambda captures its own name rather than
	/// the last one.
	/// </summary>
	static partial void RegisterDungeonScenes() {
		for (int n = 1; n <= 40; n++) {
			string level = "Level " + n;
			if (LevelLookup.GetLevelTypeNameForLevelName(level) == "Green") EngineHost.RegisterScene(level, () => BuildDungeon(level));
		}
	}

	/// <summary>
	/// A cache from unit name to its config component. It is filled for all five units at once, so
	/// any unknown name throws KeyNotFoundException at the lookup below.
	/// </summary>
	static Dictionary<string, BaseConfig> unitConfigs;

	// The unit configs (prefab assets, as UnitsManager's arrays hold them), made once per engine reset.
	public static MinionConfig Minion(string unitName) { return (MinionConfig)UnitConfig(unitName); }
	public static MobConfig Mob(string unitName) { return (MobConfig)UnitConfig(unitName); }

	static BaseConfig UnitConfig(string unitName) {
		// The configs are components, so Unity's == also reports the Goblin entry as null once its
		// object has been destroyed. That is when the whole table is rebuilt.
		if (unitConfigs == null || unitConfigs["Goblin"] == null) {
			unitConfigs = new Dictionary<string, BaseConfig>();
			// One arrow prefab is made here and shared by the Elf and the Skeleton Archer.
			Transform arrow = MissilePrefab("Arrow");
			// The arrays run per unit level: hitpoints, attack, gold, mana. For example, a level-2
			// Dwarf has 60 hitpoints, 11 melee attack, a price of 40 gold and 20 mana. Minions get
			// three levels; mobs get one.
			FighterPrefab<MinionConfig>("Dwarf", UnitRace.Dwarf, UnitClass.Melee, null, new[] { 40, 60, 80 }, new[] { 8, 11, 14 }, new[] { 20, 40, 60 }, new[] { 10, 20, 30 }, 100f);
			FighterPrefab<MinionConfig>("Elf", UnitRace.Elf, UnitClass.Range, arrow, new[] { 25, 35, 45 }, new[] { 4, 6, 8 }, new[] { 30, 50, 70 }, new[] { 15, 25, 35 }, 100f);
			FighterPrefab<MinionConfig>("Human", UnitRace.Human, UnitClass.Melee, null, new[] { 50, 70, 90 }, new[] { 6, 9, 12 }, new[] { 25, 45, 65 }, new[] { 10, 20, 30 }, 100f);
			FighterPrefab<MobConfig>("Goblin", UnitRace.Goblin, UnitClass.Melee, null, new[] { 20 }, new[] { 6 }, new[] { 30 }, new[] { 10 }, 150f);
			FighterPrefab<MobConfig>("Skeleton Archer", UnitRace.Skeleton, UnitClass.Range, arrow, new[] { 15 }, new[] { 4 }, new[] { 20 }, new[] { 8 }, 125f);
		}
		return unitConfigs[unitName];
	}

	// A unit prefab and its config: goldCost is a mob's carry and a minion's price, manaCost a mob's mana on death.
	static void FighterPrefab<C>(string name, UnitRace race, UnitClass cls, Transform missile, int[] hp, int[] attack, int[] gold, int[] mana, float speed) where C : FighterConfig {
		// Mob or minion is decided by the config type alone, and that choice drives the group
		// name, the layer, the base component and the seek behaviour.
		bool mob = typeof(C) == typeof(MobConfig);
		// The number of levels is taken from the hitpoint array. Every call here passes all four
		// per-level arrays with that same length.
		int levels = hp.Length;
		C c = EngineHost.Prefab(name + " Config").AddComponent<C>();
		c.groupName = mob ? "mobs" : "minions";
		c.isMinion = !mob;
		c.unitName = name;
		c.unitRace = race;
		c.unitClass = cls;
		c.maxLevel = levels;
		c.hitpoints = hp;
		c.goldCost = gold;
		c.manaCost = mana;
		// The class that is not the unit's own still gets a fixed attack per level. For example,
		// the Elf's meleeAttack becomes {2, 2, 2}, and the Dwarf's rangeAttack becomes {1, 1, 1}.
		c.meleeAttack = cls == UnitClass.Melee ? attack : FillLevels(levels, 2);
		c.rangeAttack = cls == UnitClass.Range ? attack : FillLevels(levels, 1);
		// Both speeds get the same array object, so a write through one field shows through the
		// other.
		c.meleeSpeed = c.rangeSpeed = FillLevels(levels, 16f);
		c.speed = new float[levels];
		for (int i = 0; i < levels; i++) c.speed[i] = speed;
		c.meleeRadius = 1.5f;
		// A melee unit gets a range radius of 0, so it never fires.
		c.rangeRadius = cls == UnitClass.Range ? 6f : 0f;
		c.missileDelay = 0.3f;
		c.hudYOffset = FillLevels(levels, 2f);
		c.idleAnim = "idle"; c.meleeAttackAnim = "attack"; c.rangeAttackAnim = "shoot"; c.walkAnim = "walk"; c.runAnim = "run"; c.dieAnim = "die";

		GameObject go = EngineHost.Prefab(name);
		go.layer = LayerMask.NameToLayer(mob ? "Enemy" : "Minion");
		// The cast lets both branches of the conditional share the FighterBase type.
		FighterBase unit = mob ? (FighterBase)go.AddComponent<MobBase>() : go.AddComponent<MinionBase>();
		unit.unitName = name;
		go.AddComponent<UnitHealth>();
		go.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<Seeker>();
		go.AddComponent<AIMoving>();
		if (mob) go.AddComponent<AIMobSeek>(); else go.AddComponent<AIMinionSeek>();
		go.AddComponent<AIMeleeCombat>();
		go.AddComponent<TargetingClosest>();
		go.AddComponent<DefenderDamageCalcBase>();
		go.AddComponent<AIMainLoop>();
		go.AddComponent<AIPenalty>();
		go.AddComponent<Logger>();
		// The Animation is added inside the same expression, and it becomes the only member of
		// animateGroup.
		go.AddComponent<MeleeAnimate>().animateGroup = new[] { go.AddComponent<Animation>() };
		if (missile != null) go.AddComponent<AIRangeLaunch>().missilePrefab = missile;
		if (!mob) {
			GameObject[] models = new GameObject[levels];
			// A minion gets one empty child model per level, named "Level 1" to "Level N", so its
			// index matches the config's level arrays.
			for (int i = 0; i < levels; i++) models[i] = Object("Level " + (i + 1), go.transform);
			((MinionBase)unit).levelPrefabs = models;
		}
		c.unitPrefab = go.transform;
		// A second call with the same name would overwrite the earlier entry.
		unitConfigs[name] = c;
	}

	static T[] FillLevels<T>(int n, T v) {
		T[] a = new T[n];
		for (int i = 0; i < n; i++) a[i] = v;
		return a;
	}

	static Transform MissilePrefab(string name) {
		GameObject go = EngineHost.Prefab(name);
		go.layer = LayerMask.NameToLayer("Weapon");
		go.AddComponent<MissileTracking>().Set("speed", 12f);
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.transform.localScale = Vector3.one * 0.3f;
		go.AddComponent<Rigidbody>().isKinematic = true;
		return go.transform;
	}

	/// <summary>
	/// Every health bar has a green, yellow and red colour and a Bar sprite. Only mob bars also get
	/// a Gold sprite.
	/// </summary>
	static Transform HealthBarPrefab(string name, bool mob) {
		GameObject go = EngineHost.Prefab(name);
		UIUnitHealthNGUI bar = go.AddComponent<UIUnitHealthNGUI>().Set("isMob", mob)
			.Set("normalColor", Color.green).Set("warnColor", Color.yellow).Set("criticalColor", Color.red);
		Object("Bar", go.transform).AddComponent<UISprite>();
		if (mob) bar.Set("goldSprite", Object("Gold", go.transform).AddComponent<UISprite>());
		return go.transform;
	}

	// The level's wave: two groups, a bit more goblins on the later green levels.
	public static Wave DungeonWave(string level) {
		int n;
		// The number after "Level " is parsed, and a name that does not parse counts as level 1.
		if (!int.TryParse(level.Replace("Level ", ""), out n)) n = 1;
		Wave wave = ScriptableObject.CreateInstance<Wave>();
		wave.difficulty = WaveDifficulty.Easy;
		wave.suggestedGoldStart = 100;
		wave.maxTimeBetweenGroups = 4f;
		List<MobConfig> first = new List<MobConfig>();
		// The first group has 2 + n / 10 goblins, using integer division. For example, Level 5
		// gets 2 goblins, Level 12 gets 3, and Level 40 gets 6. Each entry is the same cached
		// Goblin config.
		for (int i = 0; i < 2 + n / 10; i++) first.Add(Mob("Goblin"));
		wave.groups = new List<Group> {
			new Group { name = "A", members = first, minTimeBetweenMembers = 1f, maxTimeBetweenMembers = 2f },
			new Group { name = "B", members = new List<MobConfig> { Mob("Goblin"), Mob("Skeleton Archer") }, minTimeBetweenMembers = 1f, maxTimeBetweenMembers = 2f },
		};
		return wave;
	}

	/// <summary>
	/// The position is set in world space, and the box collider is centred on it.
	/// </summary>
	static GameObject DungeonBlock(string name, Transform parent, string layer, Vector3 center, Vector3 size) {
		GameObject go = Object(name, parent);
		go.layer = LayerMask.NameToLayer(layer);
		go.transform.position = center;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	public static void BuildDungeon(string level) {
		// A 20 x 12 room; a wall across the middle leaves a gap at the north side, so the path to the gold bends.
		Transform dungeon = Object("Dungeon", Object("Static objects").transform).transform;
		// The ground's top face is at y 0. The outer walls lie just outside the 20 by 12 floor,
		// for example the north wall spans z 6 to 7.
		DungeonBlock("Ground", dungeon, "Ground", new Vector3(0f, -0.5f, 0f), new Vector3(20f, 1f, 12f));
		DungeonBlock("Wall North", dungeon, "Wall", new Vector3(0f, 1f, 6.5f), new Vector3(22f, 2f, 1f));
		DungeonBlock("Wall South", dungeon, "Wall", new Vector3(0f, 1f, -6.5f), new Vector3(22f, 2f, 1f));
		DungeonBlock("Wall West", dungeon, "Wall", new Vector3(-10.5f, 1f, 0f), new Vector3(1f, 2f, 12f));
		DungeonBlock("Wall East", dungeon, "Wall", new Vector3(10.5f, 1f, 0f), new Vector3(1f, 2f, 12f));
		// The middle wall covers z -6 to 3. That leaves a gap from z 3 to the north wall at z 6,
		// which is the only way from the west half to the east half.
		DungeonBlock("Wall Middle", dungeon, "Wall", new Vector3(0f, 1f, -1.5f), new Vector3(1f, 2f, 9f));
		Object("Gold", dungeon, "Gold").transform.position = GoldPosition;
		// Blank decorations that come in one by one after the start (not walls: the A* scan reads those at once).
		GameObject[] parts = new GameObject[3];
		// The assignment inside the parentheses stores each torch and deactivates it in one step.
		for (int i = 0; i < parts.Length; i++) (parts[i] = Object("Torch " + (i + 1), dungeon)).SetActive(false);
		dungeon.gameObject.AddComponent<LoadDungeonLevelPiecemeal>().Set("parts", parts);

		// The grid has one node per square metre of the 20 by 12 floor. Only the Wall layer is
		// tested for collision, so the torches and other layers never block nodes.
		GridGraph grid = Object("A*").AddComponent<AstarPath>().astarData.gridGraph;
		grid.width = 20;
		grid.depth = 12;
		grid.nodeSize = 1f;
		grid.collision.mask = 1 << LayerMask.NameToLayer("Wall");
		grid.collision.diameter = 0.9f;
		Object("DungeonSceneLoaded").AddComponent<UIDungeonSceneLoaded>();
		Object("GA Area").AddComponent<UpdateGAArea>();

		GameObject managers = Object("SceneManager");
		SceneManager scene = managers.AddComponent<SceneManager>();
		scene.goldPosition = GoldPosition;
		scene.barracksPosition = BarracksPosition;
		managers.AddComponent<TimeHandler>();
		managers.AddComponent<GameSettings>();
		managers.AddComponent<UnitScheduler>().penaltyBoundsFactor = 3.33f;
		managers.AddComponent<ManaRegenerator>();
		managers.AddComponent<EndOfGameCheck>();
		managers.AddComponent<GoldHighValue>();
		UnitsManager units = managers.AddComponent<UnitsManager>();
		// The Minion and Mob method groups convert names to configs. This builds or reuses the
		// shared cache, so these entries are the same objects the selection UI holds.
		units.minionConfigs = System.Array.ConvertAll(MinionNames, Minion);
		units.mobConfigs = System.Array.ConvertAll(MobNames, Mob);
		// The item and buff arrays are empty rather than null.
		units.itemConfigs = new ItemConfig[0];
		units.buffConfigs = new BuffConfig[0];
		managers.AddComponent<HealthPlaneManager>().Set("minionHealthSprite", HealthBarPrefab("Minion Health", false)).Set("mobHealthSprite", HealthBarPrefab("Mob Health", true));

		Transform pools = Object("Pools").transform;
		// The pool names "mobs" and "minions" match the groupName set on each unit config above.
		foreach (string pool in new[] { "spawners", "mobs", "minions", "effects", "health" })
			Object(pool, pools).AddComponent<SpawnPool>().poolName = pool;
		// Fills the pools after the cross fade, from the new-unit dial's army and the wave.
		pools.gameObject.AddComponent<PoolPrimer>().Set("effectPrefabs", new[] { Minion("Elf").unitPrefab.GetComponent<AIRangeLaunch>().missilePrefab });

		GameObject spawnerPrefab = EngineHost.Prefab("GroupSpawner");
		spawnerPrefab.AddComponent<GroupSpawner>();
		WaveSpawner waves = Object("WaveSpawner").AddComponent<WaveSpawner>();
		Wave wave = DungeonWave(level);
		// The single wave is set both as the current wave and as the only entry of the wave list.
		waves.Set("wave", wave).Set("waves", new List<Wave> { wave }).Set("delay", 1f).Set("spawnPrefab", spawnerPrefab.transform)
			.Set("enterPosition", EntrancePosition).Set("exitPosition", ExitPosition);

		// CrossFade fades into the first camera under "Cameras".
		GameObject rig = Object("CameraController", Object("Cameras").transform, "CameraController");
		GameObject cam = Object("Main Camera", rig.transform, "MainCamera");
		cam.AddComponent<Camera>();
		// The level's own listener goes after the fade (AfterFadeListener), leaving the persistent audio objects' one.
		cam.AddComponent<AudioListener>();
		// AfterFadeListener sits on the "Cameras" parent rather than on the camera itself.
		rig.transform.parent.gameObject.AddComponent<AfterFadeListener>();
		cam.transform.localPosition = new Vector3(0f, 50f, -50f);
		// Looking along the negated offset aims the camera back at the rig's origin. With the
		// offset (0, 50, -50), it looks down at 45 degrees.
		cam.transform.rotation = Quaternion.LookRotation(-cam.transform.localPosition);
		rig.AddComponent<CameraController>();

		Transform ui = UIRoot("Dungeon UI");
		GameObject startPause = ClickableUI("StartPause", ui);
		startPause.AddComponent<UIStartPauseButton>();
		Object("Gold Label", ui).AddComponent<UILabel>().gameObject.AddComponent<UIGoldDisplay>();
		Object("Mana Label", ui).AddComponent<UILabel>().gameObject.AddComponent<UIManaDisplay>();
		Object("Gold HUD", ui).AddComponent<HUDText>().gameObject.AddComponent<GoldHudText>();
		GameObject info = Object("DungeonInfo", ui);
		Object("Title", info.transform).AddComponent<UILabel>();
		Object("Gold", info.transform).AddComponent<UILabel>();
		info.AddComponent<DungeonInfo>();

		GameObject end = Object("EndGame", ui);
		end.AddComponent<TweenScale>().from = Vector3.zero;
		// The end dialog's button is created first, so EndGame can be handed it through its
		// endGamebutton field.
		EndGameButton endButton = ClickableUI("EndGameButton", end.transform).AddComponent<EndGameButton>();
		end.AddComponent<EndGame>().Set("wonMessage", "Victory!").Set("lostMessage", "Defeat!")
			.Set("label", Object("Message", end.transform).AddComponent<UILabel>()).Set("endGamebutton", endButton);
		PlayAgain again = ClickableUI("PlayAgain", end.transform).AddComponent<PlayAgain>();
		// Each icon name is also the PlayAgain field it is set into.
		foreach (string icon in new[] { "iconBorder", "iconSwynholt", "iconBarrowhaven", "iconRedkeep", "iconLormoor" })
			again.Set(icon, Object(icon, again.transform).AddComponent<UISprite>());

		// These calls come last because they look up objects made above, such as "StartPause"
		// under the UI root, the rig's camera and the unit configs. A partial method with no
		// implementation compiles to nothing.
		AddDungeonUI(ui);
		AddDungeonCamera(rig.transform, ui);
		AddDungeonTips(ui);
		AddDungeonAdsAndLeaderboard(startPause.transform, end.transform);
	}

	// A clickable object on the UI layer.
	static GameObject ClickableUI(string name, Transform parent) {
		GameObject go = Object(name, parent);
		go.layer = LayerMask.NameToLayer("UI");
		go.AddComponent<BoxCollider>();
		return go;
	}
}
