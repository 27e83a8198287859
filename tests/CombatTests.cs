/*
 * Runs combat in a dungeon level through the engine host: units are placed, waves started, and
 * frames stepped until a condition holds. Listeners on Messenger collect ManaChanged and
 * UnitKilled broadcasts into local lists that the assertions read afterwards. Bar reads a unit's
 * damage as the fill of its health bar, matched by position in the "health" pool, so a unit with
 * no pooled bar gives null. Each test starts with EnterLevel before placing or spawning anything.
 */
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class CombatTests : DungeonTest {
	static UISprite Bar(Transform unit) {
		// Matches on exact position equality, so the bar must sit at the unit's own position; a
		// dead mob's bar is expected to be gone from the pool.
		Transform bar = PoolManager.Pools["health"].FirstOrDefault(b => b.position == unit.position);
		return bar != null ? bar.GetComponentInChildren<UISprite>() : null;
	}

	[Fact]
	public void MinionsAndMobsFightAndTheDeadPayAndGoBackToTheirPools() {
		EnterLevel();
		GameObject dwarf = Place("Dwarf", new Vector3(7f, 0f, 1f));
		Place("Elf", new Vector3(3f, 0f, -1f));
		List<int> mana = new List<int>();
		Messenger<int>.AddListener("ManaChanged", mana.Add);
		List<Vector3> mobsKilled = new List<Vector3>();
		Messenger<bool, Vector3>.AddListener("UnitKilled", (mob, at) => { if (mob) mobsKilled.Add(at); });
		bool arrowFlew = false, arrowHit = false, dwarfFought = false;

		StartWaves();
		// At most 900 frames; each flag uses |= so it stays true once seen on any frame.
		EngineHost.RunUntil(() => {
			arrowFlew |= PoolManager.Pools["effects"].Count > 0;
			dwarfFought |= dwarf.GetComponent<AICombat>().fightMode == AICombat.FightMode.MeleeAttack;
			// Before the dwarf strikes, only the elf's arrows can hurt a mob.
			arrowHit |= !dwarfFought && Mobs().Any(m => Bar(m.transform) != null && Bar(m.transform).fillAmount < 1f);
			// Stops at the first mob killed; minion kills pass mob as false and are not recorded.
			return mobsKilled.Count > 0;
		}, 30 * 30);

		Assert.True(arrowFlew && arrowHit && dwarfFought);
		// Single throws unless exactly one mob stands at the recorded kill point.
		MobBase dead = Mobs().Single(m => m.transform.position == mobsKilled[0]);
		Assert.False(dead.collider.enabled);
		Assert.DoesNotContain(PoolManager.Pools["health"], b => b.position == dead.transform.position);
		// The last mana broadcast is the dead mob's first manaCost entry.
		Assert.Equal(dead.FighterConfig.manaCost[0], mana.Last());

		EngineHost.RunSeconds(10f);
		Assert.False(dead.gameObject.activeSelf);
		Assert.DoesNotContain(PoolManager.Pools["mobs"], t => t == dead.transform);
	}

	// A minion placed again after one of its kind died comes back from the pool and fights like the first.
	[Fact]
	public void AMinionReusedFromThePoolAfterDyingFightsAgain() {
		EnterLevel();
		GameObject first = Place("Dwarf", new Vector3(7f, 0f, 1f));
		// 1000 damage is far beyond a dwarf's health; the 11 seconds let the body leave the scene
		// and return to its pool.
		first.GetComponent<AICombat>().Hit(1000, AttackType.Range);
		EngineHost.RunSeconds(11f);
		Assert.False(first.activeSelf);
		GameObject dwarf = Place("Dwarf", new Vector3(7f, 0f, 1f));
		// Same proves the pooled GameObject itself is reused, not a copy.
		Assert.Same(first, dwarf);
		StartWaves();
		Assert.True(EngineHost.RunUntil(() => dwarf.GetComponent<AICombat>().fightMode == AICombat.FightMode.MeleeAttack, 30 * 30));
	}

	[Fact]
	public void HitsRollBelowTheAttackAndPassTheDefenceUntilHealthIsBelowZero() {
		EnterLevel();
		AICombat human = Place("Human", Scenes.BarracksPosition).GetComponent<AICombat>();
		AICombat goblin = PoolManager.Pools["mobs"].Spawn(Scenes.Mob("Goblin").unitPrefab, Vector3.zero, Quaternion.identity).GetComponent<AICombat>();
		EngineHost.RunFrames(1);
		UISprite bar = Bar(human.transform);
		List<int> taken = new List<int>();
		// Damage is the bar's drop times 50, the health the final hits use up; a drop from 1.0 to
		// 0.96 gives round(0.04 * 50) = 2.
		System.Action<System.Action> hit = h => { float before = bar.fillAmount; h(); taken.Add(Mathf.RoundToInt((before - bar.fillAmount) * 50f)); };

		// A range hit passes the defence as it is and does not turn the unit to fight back.
		hit(() => human.Hit(2, AttackType.Range));
		Assert.Equal(AICombat.FightMode.Idle, human.fightMode);
		Assert.Equal(2, taken[0]);
		// The goblin's attack of 6 rolls 1 to 5.
		for (int i = 0; i < 8; i++) hit(() => goblin.MeleeAttack(human));
		Assert.All(taken, t => Assert.InRange(t, 1, 5));
		Assert.Equal(AICombat.FightMode.MeleeDefend, human.fightMode);
		Assert.Same(goblin, human.Target);

		bool killed = false;
		Messenger<bool, Vector3>.AddListener("UnitKilled", (mob, at) => killed = !mob);
		// 50 minus everything taken leaves health at exactly zero: the bar is empty but the unit
		// lives, and one more point kills it.
		human.Hit(50 - taken.Sum(), AttackType.Range);
		EngineHost.RunFrames(1);
		Assert.True(human.GetComponent<UnitHealth>().IsAlive);
		Assert.Equal(0f, bar.fillAmount);
		human.Hit(1, AttackType.Range);
		EngineHost.RunFrames(1);
		Assert.True(killed);
		Assert.False(human.GetComponent<UnitHealth>().IsAlive);
	}

	[Fact]
	public void AKilledMobGivesBackAThirdOfItsGoldRoundedDown() {
		EnterLevel();
		List<int> mana = new List<int>();
		// Broadcasts of exactly 25 are left out of the record.
		Messenger<int>.AddListener("ManaChanged", m => { if (m != 25) mana.Add(m); });
		StartWaves();
		// Each mob is struck down as soon as it has taken its gold.
		EngineHost.RunUntil(() => {
			foreach (MobBase m in Mobs()) if (m.isCarryingGold()) m.GetComponent<AICombat>().Hit(100, AttackType.Range);
			return ends.Count > 0;
		}, 30 * 60);

		// Each pair is gold taken then a third handed back, rounded down: 30 gives 10, 20 gives 6.
		Assert.Equal(new[] { -30, 10, -30, 10, -30, 10, -20, 6 }, goldChanges);
		Assert.Equal(new[] { 10, 10, 10, 8 }, mana);
		// From the starting 100, the changes sum to -74, leaving 26.
		Assert.Equal(new[] { "Level 1 won 26" }, ends);
	}
}
