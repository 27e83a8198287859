/*
 * Plays a level to its end and checks the end dialog, the stored results and where the dialog's
 * buttons lead. Find resolves paths under "Dungeon UI/EndGame". The first two tests run waves
 * until the inherited ends list gets an entry, then read labels, GameManager's level status and
 * AISPlayerPrefs. The last test broadcasts LevelWon directly to check that the best gold only
 * rises.
 */
using UnityEngine;
using Xunit;

public class EndOfLevelTests : DungeonTest {
	static GameObject Find(string path) { return GameObject.Find("Dungeon UI/EndGame/" + path); }

	[Fact]
	public void AWonLevelShowsTheResultKeepsTheGoldAndTheButtonGoesBackToTheMainScene() {
		EnterLevel();
		Assert.NotNull(GameObject.Find("Dungeon UI/Gold HUD/HUD +100"));
		Transform dialog = GameObject.Find("Dungeon UI/EndGame").transform;
		// The dialog starts scaled to zero; after 5 seconds it is at full scale, and only then
		// does the button take clicks.
		Assert.Equal(Vector3.zero, dialog.localScale);
		Place("Dwarf", new Vector3(2f, 0f, 4f));
		Place("Human", new Vector3(3f, 0f, 2.5f));
		Place("Elf", new Vector3(5f, 0f, 3f));
		StartWaves();
		EngineHost.RunUntil(() => ends.Count > 0, 30 * 60);

		int gold = SceneManager.Instance.GoldAmount;
		Assert.True(gold > 0);
		Assert.Equal(new[] { "Level 1 won " + gold }, ends);
		Assert.Equal("Gold: " + gold, Label("Gold Label"));
		Assert.Equal("Mana: " + SceneManager.Instance.ManaAmount, Label("Mana Label"));
		EngineHost.RunFrames(2);
		Assert.Equal(gold + " gold", Label("DungeonInfo/Gold"));
		Assert.Equal("Victory!", Find("Message").GetComponent<UILabel>().text);
		Assert.Equal(gold, GoldHighValue.Instance.GetHighGoldAmount("Level 1"));
		Assert.Equal(GameManager.LevelStatus.FINISHED, GameManager.Instance.GetLevelCompletionStatus("Level 1"));

		GameObject button = Find("EndGameButton");
		Assert.False(button.collider.enabled);
		EngineHost.RunSeconds(5f);
		Assert.Equal(Vector3.one, dialog.localScale);
		Assert.True(button.collider.enabled);
		UICamera.Click(button);
		// At most 300 frames for the scene change.
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == Scenes.MainScene, 300));
		Assert.Equal(gold, AISPlayerPrefs.GetInt("Level 1-Gold"));
	}

	[Fact]
	public void WithTheGoldGoneTheLevelIsLostAsSoonAsNoMobCarriesAnyAndPlayAgainReplaysIt() {
		EnterLevel();
		Assert.True(Find("PlayAgain/iconSwynholt").GetComponent<UISprite>().enabled);
		Assert.False(Find("PlayAgain/iconRedkeep").GetComponent<UISprite>().enabled);
		// -500 empties the starting gold, so the label reads 0 before any mob moves.
		Messenger<int>.Broadcast("GoldChanged", -500);
		Assert.Equal("Gold: 0", Label("Gold Label"));
		StartWaves();
		EngineHost.RunUntil(() => ends.Count > 0, 30 * 60);

		Assert.Equal(new[] { "Level 1 lost" }, ends);
		Assert.Equal(new[] { -500 }, goldChanges);
		// Mobs are still in play, so the loss does not wait for them to be cleared.
		Assert.NotEmpty(Mobs());
		Assert.Equal("Defeat!", Find("Message").GetComponent<UILabel>().text);
		Assert.Equal(GameManager.LevelStatus.STARTED, GameManager.Instance.GetLevelCompletionStatus("Level 1"));
		// A loss writes no gold key, and the status stays STARTED.
		Assert.False(AISPlayerPrefs.HasKey("Level 1-Gold"));

		UICamera.Click(Find("PlayAgain"));
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "Selection", 300));
		Assert.Equal("Level 1", GameManager.Instance.LevelName);
	}

	[Fact]
	public void OnlyAHigherWinReplacesTheBestGold() {
		EnterLevel();
		AISPlayerPrefs.SetInt("Level 7-Gold", 80);
		// Neither 60 nor an equal 80 replaces the stored 80; only 90, which is higher, does.
		foreach (int gold in new[] { 60, 80 }) Messenger<string, int>.Broadcast("LevelWon", "Level 7", gold);
		Assert.Equal(80, GoldHighValue.Instance.GetHighGoldAmount("Level 7"));
		Messenger<string, int>.Broadcast("LevelWon", "Level 7", 90);
		Assert.Equal(90, GoldHighValue.Instance.GetHighGoldAmount("Level 7"));
	}
}
