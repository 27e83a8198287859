/*
 * Tests boot into the main menu and check the demo build's store panel. The store button tweens it
 * from Scenes.StoreOffCamera to the origin, and Done tweens it back. Purchases are recorded
 * straight into Unibiller and a biller-ready message is broadcast. Even so, StoreManager reports
 * that it cannot purchase, levels beyond Level 1 stay unplayable, and the restore window shows no
 * result. In the selection scene, each unlock slot and storage box stays locked after a click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The store panel, and the demo build's store that sells and unlocks nothing.
public class StoreTests : GameTest {
	/// <summary>
	/// Maps a level code to its store product id, the key the biller records purchases under.
	/// </summary>
	static string Id(LevelLookupTypes code) { return LevelLookup.GetStoreIdForCode(code); }
	static Transform Store { get { return GameObject.Find("UI Root/Store Panel").transform; } }

	[Fact]
	public void StoreButtonSlidesThePanelInAndDoneSendsItOffCamera() {
		Boot();
		Assert.Equal(Scenes.StoreOffCamera, Store.localPosition);
		Assert.True(UICamera.Click(GameObject.Find("UI Root/Store Button")));
		// 0.6 s is enough for the slide-in to finish.
		EngineHost.RunSeconds(0.6f);
		Assert.Equal(Vector3.zero, Store.localPosition);
		GameObject enhanced = Store.Find("Enhanced").gameObject;
		Assert.Equal("Item unavailable", enhanced.transform.Find("Purchased").GetComponent<UILabel>().text);
		// The item's own collider refuses the click.
		Assert.False(UICamera.Click(enhanced));

		Assert.True(UICamera.Click(Store.Find("Done").gameObject));
		EngineHost.RunSeconds(0.3f);
		Assert.NotEqual(Vector3.zero, Store.localPosition);
		// After 0.3 s the panel is mid-slide, so the slide-out takes between 0.3 and 0.6 s.
		Assert.NotEqual(Scenes.StoreOffCamera, Store.localPosition);
		EngineHost.RunSeconds(0.3f);
		Assert.Equal(Scenes.StoreOffCamera, Store.localPosition);
	}

	[Fact]
	public void NeitherAReadyBillerNorARecordedPurchaseNorARestoreUnlocksAnything() {
		Boot();
		// Each of the three codes gets one recorded purchase, which the count check below relies
		// on.
		foreach (LevelLookupTypes code in new[] { LevelLookupTypes.Enhanced, LevelLookupTypes.BrownRedGold, LevelLookupTypes.Brown })
			Unibiller.RecordPurchaseForTest(Id(code));
		// The demo build's biller never reports ready; one that did still meets a store that cannot sell.
		Messenger<bool>.Broadcast("OnBillerReady", true);
		EngineHost.RunSeconds(1f);
		Assert.False(StoreManager.Instance.CanMakePurchases);
		Assert.False(Store.Find("Enhanced").collider.enabled);
		Assert.Equal("Item unavailable", Store.Find("Enhanced/Purchased").GetComponent<UILabel>().text);
		Assert.False(Store.Find("Dungeon Sets/Brown Dungeons").collider.enabled);
		GameObject buy = Store.Find("Enhanced/Buy").gameObject;
		// The Buy button accepts the click, but Purchase still returns false.
		Assert.True(buy.collider.enabled);
		Assert.True(UICamera.Click(buy));
		Assert.False(StoreManager.Instance.Purchase(Id(LevelLookupTypes.Enhanced)));
		Assert.False(LevelLookup.IsLevelPlayable("Level 2"));
		Assert.False(LevelLookup.IsLevelPlayable("Level 40"));
		// Level 1 is playable with no purchase.
		Assert.True(LevelLookup.IsLevelPlayable("Level 1"));

		// Restoring opens its window, but no result ever comes back; the reset button restores nothing either.
		Assert.True(UICamera.Click(Store.Find("Restore").gameObject));
		GameObject restore = GameObject.Find("UI Root/Restore Window");
		Assert.Same(restore.GetComponent<UIPanel>(), UIWindow.current);
		// Pressed while the restore window is open.
		Assert.True(UICamera.Click(Store.Find("Reset Purchases").gameObject));
		EngineHost.RunSeconds(1f);
		Assert.Equal("Restoring purchases.", restore.GetComponentInChildren<UILabel>().text);
		Assert.False(LevelLookup.IsLevelPlayable("Level 2"));
		// The recorded purchase is neither removed nor doubled.
		Assert.Equal(1, Unibiller.GetPurchaseCount(Id(LevelLookupTypes.Enhanced)));

		// Escape leaves the restore window for the screen behind the store.
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.RunSeconds(0.5f);
		// Escape skips the store and returns to the main menu window.
		Assert.Same(GameObject.Find("UI Root/" + Scenes.MainMenu).GetComponent<UIPanel>(), UIWindow.current);
		Assert.False(restore.activeSelf);
	}

	[Fact]
	public void ArmyWheelSlotsAndStorageBoxesStayLocked() {
		Boot();
		Unibiller.RecordPurchaseForTest(Id(LevelLookupTypes.Enhanced));
		Messenger<bool>.Broadcast("OnBillerReady", true);
		GameManager.Instance.LoadLevelSelected("Level 1");
		// Gives the scene change at most 10 frames.
		Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == Scenes.SelectionScene, 10));
		EngineHost.RunSeconds(1f);
		UnlockSlot[] slots = Object.FindObjectsOfType(typeof(UnlockSlot)).Cast<UnlockSlot>().ToArray();
		// The selection scene has exactly four slots.
		Assert.Equal(4, slots.Length);
		foreach (UnlockSlot slot in slots) {
			Assert.True(UICamera.Click(slot.gameObject));
			Assert.False(slot.IsUnlocked);
			Assert.Equal("locked slot", slot.GetComponent<UISprite>().spriteName);
		}
		foreach (LoadSave box in Object.FindObjectsOfType(typeof(LoadSave)).Cast<LoadSave>()) {
			Assert.True(UICamera.Click(box.gameObject));
			// A clicked box keeps its locked background and never shows the empty one.
			Assert.True(box.transform.Find("Background locked").GetComponent<UISprite>().enabled);
			Assert.False(box.transform.Find("Background empty").GetComponent<UISprite>().enabled);
		}
	}
}
