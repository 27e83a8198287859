using UnityEngine;
using System.Collections;

/// <summary>
/// The player's unit: walks in from the barracks, fights the mobs, and from the dial can be
/// healed, upgraded a level at a time or removed. level is zero-based, an index into the config's
/// per-level arrays and into levelPrefabs, of which only the current one is shown.
/// </summary>
public class MinionBase : FighterBase {
	public GameObject[] levelPrefabs;
	/// <summary>
	/// Mana the minion is worth at its level; removing it gives this back.
	/// </summary>
	public int costInMana;
	/// <summary>
	/// Seconds from "OnUpgradeStarted" to the new level, while the unit plays its upgrade state.
	/// </summary>
	public float upgradeTime = 1f;

	AIMainLoop aiMainLoop;
	bool isUpgrading;

	public MinionConfig MinionConfig {
		get { return (MinionConfig)config; }
	}

	/// <summary>
	/// Upgrades cost the next level's listed cost; 0 when there is no next level.
	/// </summary>
	public int GoldCostToUpgrade {
		get { return nextLevelCost(config.goldCost); }
	}

	public int ManaCostToUpgrade {
		get { return nextLevelCost(config.manaCost); }
	}

	/// <summary>
	/// A heal costs SceneManager.healCostFactor percent of the current level's cost, e.g. factor 15
	/// and level cost 40 give 6.
	/// </summary>
	public int GoldCostToHeal {
		get { return healCost(config.goldCost); }
	}

	public int ManaCostToHeal {
		get { return healCost(config.manaCost); }
	}

	public override LayerMask getEnemyLayer() {
		return 1 << LayerMask.NameToLayer("Enemy");
	}

	public override LayerMask getIgnoreLayer() {
		return ~(1 << LayerMask.NameToLayer("Minion") | 1 << LayerMask.NameToLayer("Weapon") | 1 << LayerMask.NameToLayer("Ground"));
	}

	public override string getGroupName() {
		return "minions";
	}

	/// <summary>
	/// False at the config's last level and while an upgrade is under way.
	/// </summary>
	public bool CheckCanUpgrade() {
		return !isUpgrading && level + 1 < config.maxLevel;
	}

	protected override void Awake() {
		base.Awake();
		aiMainLoop = GetComponent<AIMainLoop>();
	}

	protected override void loadDefaults() {
		MinionConfig c = UnitsManager.Instance.Minions[unitName];
		config = c;
		// startLevel counts from one.
		level = c.startLevel - 1;
		costInMana = c.manaCost[level];

		base.loadDefaults();
	}

	protected override void customInitialize() {
		isUpgrading = false;
		showLevel();
		aiMainLoop.StartMainLoop();
	}

	/// <summary>
	/// Sent by the dial's delete item, which refunds costInMana itself. "OnFinished" returns the
	/// health bar, stops moving and despawns the minion into its pool.
	/// </summary>
	void OnRemoveStarted() {
		SendMessage("OnFinished");
	}

	/// <summary>
	/// Sent by the dial's upgrade item once paid. The level rises after upgradeTime, so every
	/// component has taken "OnUpgradeStarted" before "OnUpgrade" comes.
	/// </summary>
	void OnUpgradeStarted() {
		isUpgrading = true;
		StartCoroutine(completeUpgrade());
	}

	IEnumerator completeUpgrade() {
		yield return new WaitForSeconds(upgradeTime);
		isUpgrading = false;
		// A minion killed meanwhile stays dead at its old level.
		if (!isAlive) {
			yield break;
		}

		level++;
		costInMana = config.manaCost[level];
		showLevel();
		// UnitHealth, AIMeleeCombat, AIMoving and MeleeAnimate take the new level's values.
		SendMessage("OnUpgrade", level);
		Messenger<BaseConfig, int>.Broadcast("UpgradeMinion", config, level);
	}

	void showLevel() {
		for (int i = 0; i < levelPrefabs.Length; i++) {
			levelPrefabs[i].SetActiveRecursively(i == level);
		}
	}

	int nextLevelCost(int[] costs) {
		return level + 1 < config.maxLevel ? costs[level + 1] : 0;
	}

	int healCost(int[] costs) {
		return Mathf.RoundToInt(costs[level] * SceneManager.Instance.healCostFactor / 100f);
	}
}
