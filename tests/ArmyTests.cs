using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The army wheel of "Selection" and its storage boxes.
public class ArmyTests : GameTest {
	static GameObject Find(string path) { return GameObject.Find("UI Root (2D) - Selection/" + path); }
	static void Click(string path) { Assert.True(UICamera.Click(Find(path))); }

	// A unit's click selects it; a click on a free slot puts it there.
	static void Pick(string unit, string slot) {
		Click("Units/" + unit + " Home/" + unit);
		Click("Wheel/" + slot);
	}

	static string[] Wheel() {
		BaseConfig[] configs = Find("Wheel").GetComponent<SelectionMenu>().SelectionConfigs;
		return System.Array.ConvertAll(configs, c => c == null ? null : c.unitName);
	}

	// From the main scene through the loading scene into "Selection", once the dungeon is there.
	static void OpenSelection() {
		Boot();
		GameManager.Instance.LoadLevelSelected("Level 1");
		Assert.True(EngineHost.RunUntil(() => Find("Enter Dungeon") != null && Find("Enter Dungeon").collider.enabled, 20));
	}

	[Fact]
	public void UnitsPickedOnTheWheelGoToTheDialWhenTheDungeonIsEntered() {
		BaseConfig[] assigned = null;
		OpenSelection();
		Messenger<BaseConfig[]>.AddListener("AssignSelections", configs => assigned = configs);

		Pick("Dwarf", "Slot 1");
		Pick("Elf", "Slot 3");
		Assert.NotNull(Find("Wheel/Slot 1/Dwarf"));
		Click("Enter Dungeon");

		Assert.Equal(new[] { "Dwarf", null, "Elf", null, null, null, null, null }, System.Array.ConvertAll(assigned, c => c == null ? null : c.unitName));
		Transform dial = GameObject.FindWithTag("UserPopupMenu").GetComponentsInChildren<UINewUnitMenuDial>(true)[0].transform;
		Transform[] slots = dial.GetComponentsInChildrenWithTag<Transform>("Slot");
		Assert.Same(Scenes.Minion("Dwarf"), slots[0].GetComponent<UIMenuDialItem>().Config);
		Assert.Same(Scenes.Minion("Elf"), slots[2].GetComponent<UIMenuDialItem>().Config);
		Assert.False(slots[1].gameObject.activeSelf);
	}

	[Fact]
	public void AUnitGoesBackHomeAndTheDescriptionFollowsThePressedUnit() {
		OpenSelection();
		Pick("Dwarf", "Slot 2");
		Assert.Equal("Dwarf", Wheel()[1]);

		// A click on the unit on the wheel marks it; a click on its home takes it back.
		Click("Wheel/Slot 2/Dwarf");
		Click("Units/Dwarf Home");
		Assert.Null(Wheel()[1]);
		Assert.NotNull(Find("Units/Dwarf Home/Dwarf"));

		Assert.True(UICamera.Press(Find("Units/Human Home/Human"), true));
		Assert.Equal("Descriptions/Human", Find("Description").GetComponent<I2.Loc.Localize>().Term);
	}

	[Fact]
	public void LockedSlotsAndBoxesStayLockedAndAskTheStoreWhichTheDemoRefuses() {
		OpenSelection();
		EngineHost.RunSeconds(1f);
		Pick("Dwarf", "Slot 5");
		Assert.Null(Wheel()[4]);
		Assert.NotNull(Find("Units/Dwarf Home/Dwarf"));

		AISPlayerPrefs.SetDictionary("box1", new Dictionary<string, string> { { "0", "Elf Config" } });
		Click("Storage/box1");
		Assert.True(Find("Storage/box1/Background locked").GetComponent<UISprite>().enabled);
		Assert.False(Find("Storage/box1/Background full").GetComponent<UISprite>().enabled);
		Assert.Equal(new string[8], Wheel());
	}
}
