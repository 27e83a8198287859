// The main scene's store panel, ad and leaderboard buttons and the news ticker.
using UnityEngine;

public static partial class Scenes {
	// The news server the main scene asks (this machine; tests point the fetcher at their own server).
	public const string NewsUrl = "http://127.0.0.1/news/";
	/// <summary>
	/// Hidden resting place of the store panel, 1000 units below the centre; the slide tween and
	/// StorePanel both read it, so they agree on where the panel starts.
	/// </summary>
	public static readonly Vector3 StoreOffCamera = new Vector3(0f, -1000f, 0f);

	static partial void AddStoreAndNews(Transform ui) {
		// The store button lives on the main UI root, outside the panel it opens, so it stays
		// reachable while the panel is off-screen.
		ClickableUI("Store Button", ui).AddComponent<ShowStore>();
		GameObject store = Object("Store Panel", ui);
		store.AddComponent<UIPanel>();
		// The slide waits disabled, so the panel stays at StoreOffCamera until the tween is
		// played; only its start point and half-second duration are set here.
		TweenPosition slide = store.AddComponent<TweenPosition>();
		slide.from = StoreOffCamera;
		slide.duration = 0.5f;
		slide.enabled = false;
		store.AddComponent<StorePanel>().Set("startingPosition", StoreOffCamera);
		ClickableUI("Done", store.transform).AddComponent<StoreDone>();

		// The Enhanced item gets title, description and purchased labels, plus a Buy child whose
		// store id is looked up from the same Enhanced code.
		GameObject enhanced = ShopInfoItem("Enhanced", store.transform, LevelLookupTypes.Enhanced, false);
		ClickableUI("Buy", enhanced.transform).AddComponent<StoreItemSelect>()
			.Set("storeItemId", (string)LevelLookup.GetStoreIdForCode(LevelLookupTypes.Enhanced));
		Transform sets = Object("Dungeon Sets", store.transform).transform;
		// The combined offer uses the BrownRedGold code with the info labels; the three single
		// sets below are plain items with no labels, named e.g. "Brown Dungeons".
		ShopInfoItem("All Dungeons", sets, LevelLookupTypes.BrownRedGold, true).AddComponent<AllDungeonsPurchase>();
		foreach (LevelLookupTypes set in new[] { LevelLookupTypes.Brown, LevelLookupTypes.Red, LevelLookupTypes.Gold })
			ShopItem(set + " Dungeons", sets, set, true).AddComponent<UILevelPurchase>().Set("isDungeon", true);

		// Built active so its label and components are in place, then hidden; the Restore button
		// holds its RefreshStore component, not the window object.
		GameObject restore = Object("Restore Window", ui);
		restore.AddComponent<UIPanel>();
		ShopLabel("Label", restore.transform).text = "Restoring purchases.";
		RefreshStore refresh = restore.AddComponent<RefreshStore>();
		// The restore window's escape handler allows the back button by key and collider, but not
		// the options button.
		MenuEscape(restore, true, false, false);
		restore.active = false;
		ClickableUI("Restore", store.transform).AddComponent<RefreshStoreButton>().Set("restoreWindow", refresh);
		ClickableUI("Reset Purchases", store.transform).AddComponent<ResetPurchases>();

		ClickableUI("More Games", ui).AddComponent<MoreGames>();

		GameObject boards = Object("Leaderboards", ui);
		UIPanel boardsPanel = boards.AddComponent<UIPanel>();
		GameLevelsMetaData levels = Resources.Load<GameLevelsMetaData>("GameLevelsMetaData");
		// Forty entries, numbered from 1, each paired with the level data of the same number, e.g.
		// i = 3 gives "Leaderboard 3" reading "Level 3".
		for (int i = 1; i <= 40; i++) {
			GameObject entry = ClickableUI("Leaderboard " + i, boards.transform);
			ShopLabel("Title", entry.transform);
			entry.AddComponent<Leaderboard>().Set("levelData", levels.GetLevelData("Level " + i));
		}
		// The board panel starts hidden; its button holds the panel and its own icon sprite.
		boards.active = false;
		GameObject board = ClickableUI("Leaderboard Button", ui);
		board.AddComponent<LeaderboardBtn>().Set("panel", boardsPanel).Set("icon", ShopSprite("Icon", board.transform));

		GameObject news = ClickableUI("News", ui);
		news.AddComponent<NewsRead>();
		GameObject flash = Object("Label", news.transform);
		flash.AddComponent<UILabel>();
		// The ticker label pulses between full and 0.2 alpha back and forth, but only once its
		// tween is enabled.
		TweenAlpha pulse = flash.AddComponent<TweenAlpha>();
		pulse.from = 1f;
		pulse.to = 0.2f;
		pulse.style = UITweener.Style.PingPong;
		pulse.enabled = false;
		flash.AddComponent<NewsLoader>();
		flash.AddComponent<NewsFlash>();
		// The fetcher is a separate scene object, pointed at NewsUrl.
		Object("NewsFetcher").AddComponent<NewsFetcher>().Set("url", NewsUrl);
	}

	// The dungeon's end dialog: its leaderboard button (the start/pause button's ad is in Scenes.Controls.cs).
	static partial void AddDungeonAdsAndLeaderboard(Transform startPause, Transform endGame) {
		GameObject board = ClickableUI("Leaderboard", endGame);
		board.AddComponent<ShowLeaderboard>().Set("icon", ShopSprite("Icon", board.transform)).Set("label", ShopLabel("Label", board.transform));
	}

	static GameObject ShopItem(string name, Transform parent, LevelLookupTypes code, bool isDungeonSet) {
		GameObject go = ClickableUI(name, parent);
		// Each item starts with an empty gameObjects array rather than none.
		go.AddComponent<StoreItemManager>().Set("storeCode", code).Set("isDungeonSet", isDungeonSet).Set("gameObjects", new GameObject[0]);
		return go;
	}

	static GameObject ShopInfoItem(string name, Transform parent, LevelLookupTypes code, bool isDungeonSet) {
		GameObject go = ShopItem(name, parent, code, isDungeonSet);
		// The three info labels are children of the item itself.
		go.AddComponent<StoreItemInfo>().Set("title", ShopLabel("Title", go.transform))
			.Set("description", ShopLabel("Description", go.transform)).Set("purchased", ShopLabel("Purchased", go.transform));
		return go;
	}

	static UILabel ShopLabel(string name, Transform parent) {
		return Object(name, parent).AddComponent<UILabel>();
	}

	static UISprite ShopSprite(string name, Transform parent) {
		return Object(name, parent).AddComponent<UISprite>();
	}
}
