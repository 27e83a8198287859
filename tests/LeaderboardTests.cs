/*
 * Covers the leaderboard button and score reporting through GameCenterSingleton, whose player is
 * not signed in. Tests that set EngineHost.Platform do so before Boot, so the main scene is built
 * for that platform. Refused reports are read back from RefusedScores, and attempts to show a
 * board appear in the engine log.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Leaderboards through the Game Center stand-in, where the player is never signed in.
public class LeaderboardTests : GameTest {
	[Fact]
	public void OnIOSTheLeaderboardButtonGreysOutAndOpensNothing() {
		EngineHost.Platform = RuntimePlatform.IPhonePlayer;
		Boot();
		GameObject button = GameObject.Find("UI Root/Leaderboard Button");
		Assert.Equal(Color.grey, button.transform.Find("Icon").GetComponent<UISprite>().color);
		// Keeps the current window so the test can show the click opened nothing.
		UIPanel before = UIWindow.current;
		Assert.True(UICamera.Click(button));
		EngineHost.RunSeconds(1f);
		Assert.Same(before, UIWindow.current);
		Assert.Null(GameObject.Find("UI Root/Leaderboards"));
	}

	[Fact]
	public void ElsewhereTheButtonHidesAndAnEntryAsksGameCenterByTheLevelsId() {
		Boot();
		Assert.Null(GameObject.Find("UI Root/Leaderboard Button"));
		// The leaderboards window, which only a signed-in player reaches.
		UIPanel boards = GameObject.Find("UI Root").transform.Find("Leaderboards").GetComponent<UIPanel>();
		UIWindow.Show(boards);
		EngineHost.RunSeconds(0.5f);
		GameObject entry = boards.transform.Find("Leaderboard 12").gameObject;
		Assert.Equal("Level 12", entry.transform.Find("Title").GetComponent<UILabel>().text);
		Assert.True(UICamera.Click(entry));
		Assert.Contains("GameCenter: not signed in, leaderboard Level_12 not shown", EngineHost.Log);
	}

	[Fact]
	public void AWonLevelReportsItsGoldAndTheEndDialogsLeaderboardButtonGreysOut() {
		EngineHost.Platform = RuntimePlatform.IPhonePlayer;
		Boot();
		LoadLevel1(10);
		bool failed = false;
		SocialManager.Instance.ReportScoreFailEvent += () => failed = true;
		// The broadcast carries 0 gold, yet the refused score equals SceneManager's gold, which
		// must be above zero.
		Messenger<string, int>.Broadcast("LevelWon", "Level 1", 0);
		// Single also proves exactly one report was made.
		KeyValuePair<string, long> score = Assert.Single(GameCenterSingleton.Instance.RefusedScores);
		Assert.Equal("Level_1", score.Key);
		Assert.Equal(SceneManager.Instance.GoldAmount, score.Value);
		Assert.True(score.Value > 0);
		Assert.True(failed);

		GameObject button = GameObject.Find("Dungeon UI/EndGame/Leaderboard");
		Assert.Equal(Color.gray, button.transform.Find("Icon").GetComponent<UISprite>().color);
		Assert.Equal(Color.gray, button.transform.Find("Label").GetComponent<UILabel>().color);
		Assert.True(UICamera.Click(button));
		// On iOS the greyed button neither shows a board nor logs a leaderboard request.
		Assert.DoesNotContain(EngineHost.Log, l => l.Contains("leaderboard"));
	}
}
