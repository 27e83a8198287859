/*
 * Sets up a green dungeon level for tests and records what happens during play. EnterLevel boots,
 * loads the level, then adds listeners that push gold changes and win or loss results into the two
 * lists; they are added after the load, so events raised while loading are not recorded. The
 * helpers start the waves with the StartPause button, deploy minions through the "DeployMinion"
 * message, and read mobs from the pools and text from the dungeon labels. WaveTests plays one wave
 * to its end, then checks its paths again after a wall collider closes the way.
 */
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

// A green level loaded by itself after the boot (LoadDungeonScene adds the same scene to "Selection").
public abstract class DungeonTest : GameTest {
	protected readonly List<int> goldChanges = new List<int>();
	protected readonly List<string> ends = new List<string>();

	protected void EnterLevel() {
		Boot();
		LoadLevel1(2);
		Messenger<int>.AddListener("GoldChanged", goldChanges.Add);
		Messenger<string, int>.AddListener("LevelWon", (l, g) => ends.Add(l + " won " + g));
		Messenger<string>.AddListener("LevelLost", l => ends.Add(l + " lost"));
	}

	protected static void StartWaves() {
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
	}

	// As the new-unit dial deploys it: from the barracks, walking in to the point.
	protected static GameObject Place(string minion, Vector3 at) {
		Messenger<MenuArgs>.Broadcast("DeployMinion", new MenuArgs(Scenes.Minion(minion), at));
		// Takes the pool's last entry as the minion this broadcast deployed.
		return PoolManager.Pools["minions"].Last().gameObject;
	}

	protected static List<MobBase> Mobs() {
		return PoolManager.Pools["mobs"].Select(t => t.GetComponent<MobBase>()).ToList();
	}

	protected static string Label(string path) {
		return GameObject.Find("Dungeon UI/" + path).GetComponent<UILabel>().text;
	}
}

public class WaveTests : DungeonTest {
	[Fact]
	public void StartSendsTheWaveRoundTheWallToTheGoldAndOutUntilTheCounterEndsIt() {
		EnterLevel();
		Assert.Equal("Gold: 100", Label("Gold Label"));
		Assert.Equal("Mana: 30", Label("Mana Label"));
		bool waveDone = false, crossedWall = false;
		Messenger.AddListener("WaveFinished", () => waveDone = true);
		HashSet<string> seen = new HashSet<string>();
		List<int> mana = new List<int>();
		Messenger<int>.AddListener("ManaChanged", mana.Add);

		StartWaves();
		float started = Time.time;
		EngineHost.RunUntil(() => {
			foreach (MobBase m in Mobs()) {
				seen.Add(m.name);
				Vector3 p = m.transform.position;
				// A mob anywhere within 0.5 of x = 0 below z = 3 counts as having gone through the
				// wall rather than round it.
				crossedWall |= Mathf.Abs(p.x) < 0.5f && p.z < 3f;
			}
			return waveDone;
		}, 30 * 60);

		Assert.True(waveDone);
		Assert.Equal(new[] { "Goblin A-0", "Goblin A-1", "Goblin B-0", "Skeleton Archer B-1" }, seen.OrderBy(s => s));
		Assert.False(crossedWall);
		// Each takes what it can carry, the last only what is left.
		Assert.Equal(new[] { -30, -30, -30, -10 }, goldChanges);
		Assert.Empty(Mobs());
		Assert.Equal(new[] { "Level 1 lost" }, ends);
		// The regenerator's 5 x 5 mana every 5 seconds of play.
		Assert.Equal(Enumerable.Repeat(25, (int)((Time.time - started) / 5f)), mana);
		Assert.Equal("Mana: " + (30 + mana.Sum()), Label("Mana Label"));
	}

	[Fact]
	public void PathsGoRoundTheWallAndFailWhenTheWayIsClosed() {
		EnterLevel();
		Vector3[] path = Place("Dwarf", new Vector3(-6f, 0f, 0f)).GetComponent<AIMoving>().path;
		Assert.NotNull(path);
		Assert.Contains(path, p => p.z > 3f && Mathf.Abs(p.x) < 1f);
		Assert.DoesNotContain(path, p => p.z < 3f && Mathf.Abs(p.x) < 1f);

		GameObject gap = new GameObject("Gap");
		gap.layer = LayerMask.NameToLayer("Wall");
		gap.transform.position = new Vector3(0f, 1f, 4.5f);
		// The box spans z 3 to 6 and x -0.5 to 0.5 around x = 0, the way the first path took.
		gap.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 3f);
		// The rescan puts the new collider into the graph before the next deployments look for a
		// path.
		AstarPath.active.Scan();
		Assert.Null(Place("Dwarf", new Vector3(-6f, 0f, 0f)).GetComponent<AIMoving>().path);
		Assert.NotNull(Place("Elf", new Vector3(6f, 0f, 2f)).GetComponent<AIMoving>().path);
	}
}
