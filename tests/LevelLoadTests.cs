using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

// From the selected level through the loading scene into "Selection", the dungeon loaded into it, and the
// cross fade into the dungeon.
public class LevelLoadTests : GameTest {
	static GameObject Enter { get { return GameObject.Find("UI Root (2D) - Selection/Enter Dungeon"); } }

	[Fact]
	public void AGreenLevelLoadsIntoSelectionAndTheEnterButtonFadesIntoTheDungeon() {
		Boot();
		bool loaded = false, entered = false, faded = false;
		Messenger.AddListener("DungeonSceneLoaded", () => loaded = true);
		Messenger.AddListener("EnterDungeonClick", () => entered = true);
		Messenger.AddListener("FadeFinished", () => faded = true);
		GameManager.Instance.LoadLevelSelected("Level 1");

		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == Scenes.SelectionScene, 10));
		Assert.False(Enter.collider.enabled);
		Assert.False(UICamera.Click(Enter));
		Assert.True(EngineHost.RunUntil(() => loaded, 10));
		Assert.NotNull(GameObject.Find("Static objects/Dungeon"));
		Assert.Equal(Scenes.SelectionScene, Application.loadedLevelName);
		Assert.True(Enter.collider.enabled);
		Assert.Null(GameObject.Find("UI Root (2D) - Selection/Dungeon Load Progress"));

		UICamera.Click(GameObject.Find("UI Root (2D) - Selection/Units/Dwarf Home/Dwarf"));
		UICamera.Click(GameObject.Find("UI Root (2D) - Selection/Wheel/Slot 1"));
		Camera gui = GameObject.FindGameObjectWithTag("CrossFadeCamera").camera;
		Assert.True(UICamera.Click(Enter));
		Assert.True(entered);
		Assert.False(Enter.collider.enabled);
		Assert.True(EngineHost.RunUntil(() => faded, 120));
		Assert.False(gui.enabled);
		Assert.True(GameObject.Find("Cameras").GetComponentInChildren<Camera>().enabled);
		EngineHost.RunFrames(1);
		Assert.Null(GameObject.Find("UI Root (2D) - Selection"));

		// PoolPrimer then fills the pools: five of the army's Dwarf, the wave's mobs, health bars, missiles.
		Assert.Equal(0, Pooled("minions"));
		EngineHost.RunSeconds(1f);
		Assert.Equal(5, Pooled("minions"));
		Assert.True(Pooled("mobs") > 0 && Pooled("health") > 0 && Pooled("effects") > 0);
	}

	static int Pooled(string pool) {
		return PoolManager.Pools[pool].transform.childCount;
	}

	[Fact]
	public void ALevelOfAnotherSetStopsAtItsBundlesWhoseAddressTheDemoLeavesEmpty() {
		// SelectLevel never asks for it (the demo store refuses the set); asked for all the same, the loader
		// fetches the common bundle first, from DownloadScenes' empty address.
		Boot();
		GameManager.Instance.LoadLevelSelected("Level 2");
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == Scenes.SelectionScene, 10));
		EngineHost.RunSeconds(1f);
		Assert.Contains("Error: Malformed URL: '' for ", EngineHost.Log);
		Assert.False(GameManager.Instance.HaveLoadedCommonAssetBundle);
		Assert.Null(GameObject.Find("Static objects"));
		Assert.False(Enter.collider.enabled);
		Assert.NotNull(GameObject.Find("UI Root (2D) - Selection/Dungeon Load Progress"));
	}
}
