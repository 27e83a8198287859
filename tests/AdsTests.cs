using UnityEngine;
using Xunit;

// AdsManager's rules and the main menu's ad on "MainSceneLoaded".
public class AdsTests : GameTest {
	static AdsManager Ads { get { return AdsManager.Instance; } }

	static void LoadMainScene() {
		Application.LoadLevel(Scenes.MainScene);
		EngineHost.RunFrames(2);
	}

	[Fact]
	public void MainMenuAdShowsOnAMainSceneLoadOncePerThreeMinutesOnceTheBillerIsReady() {
		AISPlayerPrefs.SetInt("times_run", 2);
		Boot();
		Assert.False(Ads.CanShowAds);
		// The demo build's biller never reports ready; the test reports it.
		Messenger<bool>.Broadcast("OnBillerReady", true);
		Assert.True(Ads.CanShowAds);
		LoadMainScene();
		Assert.Equal(0f, Ads.timeAdLastShown);
		EngineHost.FrameTime = 1f;
		EngineHost.RunSeconds(180f);
		LoadMainScene();
		float shown = Ads.timeAdLastShown;
		Assert.True(shown > 180f);
		EngineHost.RunSeconds(60f);
		LoadMainScene();
		Assert.Equal(shown, Ads.timeAdLastShown);
		// More Games hides itself.
		Assert.Null(GameObject.Find("UI Root/More Games"));
	}

	[Fact]
	public void AdsWaitForTheThirdRunStayOffInTheTutorialAndAreThrottled() {
		AISPlayerPrefs.SetInt("times_run", 1);
		Boot();
		Messenger<bool>.Broadcast("OnBillerReady", true);
		Assert.False(Ads.CanShowAds);
		AISPlayerPrefs.SetInt("times_run", 3);
		Messenger<bool>.Broadcast("OnBillerReady", false);
		Assert.False(Ads.CanShowAds);
		// "Enhanced" counts as bought only when the store says so; the demo store always offers it for sale.
		Unibiller.RecordPurchaseForTest(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Enhanced));
		Messenger<bool>.Broadcast("OnBillerReady", true);
		Assert.True(Ads.CanShowAds);

		GameManager.Instance.LevelName = "Tutorial";
		Ads.timeAdLastShown = Time.time - 181f;
		Assert.False(Ads.CanShowAds);
		Assert.False(Ads.IsTimeForAd);
		GameManager.Instance.LevelName = "Level 1";
		Assert.True(Ads.IsTimeForAd);
		Assert.Equal(Time.time, Ads.timeAdLastShown);
		Assert.False(Ads.IsTimeForAd);
	}
}
