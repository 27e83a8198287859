// The level selection windows of the main scene, the loading scene and "Selection" (dungeon loading, army wheel,
// storage boxes, enter button, cross fade).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
	public const string LoadingScene = "Loading", SelectionScene = "Selection";

	// A window of level buttons for each dungeon set (next/back between them, the tutorial button on the first)
	// and the loading window that FakeOutLoading shows before the load.
	static partial void AddLevelSelection(Transform ui) {
		UIPanel loading = Panel("Loading Panel", ui);
		UI("Label", loading.transform).AddComponent<UILabel>().text = "Loading";
		UI("FakeOutLoading", ui).AddComponent<FakeOutLoading>().Set("loadingPanel", loading);
		UIPanel next = null;
		for (LevelLookupTypes set = LevelLookupTypes.Gold; set >= LevelLookupTypes.Green; set--) {
			UIPanel panel = Panel("Dungeons " + set, ui);
			panel.gameObject.AddComponent<LevelAvailability>();
			for (int n = 1; n <= 40; n++) {
				if (LevelLookup.GetLevelTypeForLevelName("Level " + n) == set) LevelButton("Level " + n, panel.transform);
			}
			if (next != null) {
				Button("Next", panel.transform).AddComponent<UIWindowButton>().Set("action", UIWindowAction.Show).Set("nextPanel", next)
					.gameObject.AddComponent<LevelNextButton>();
			}
			Button("Back", panel.transform).AddComponent<UIWindowButton>().Set("action", UIWindowAction.GoBack)
				.gameObject.AddComponent<LevelBackButton>();
			next = panel;
		}
		Button("Tutorial", next.transform).AddComponent<SelectTutorialLevel>().Set("levelName", "Tutorial");
	}

	static void LevelButton(string level, Transform parent) {
		GameObject go = Button(level, parent);
		// AddButton gives the level's picture and border the button's press colours (its default child names).
		UI("Level Sprite", go.transform).AddComponent<UISprite>();
		UI("Border", go.transform).AddComponent<UISprite>();
		go.AddComponent<AddButton>().spriteNames = new string[0];
		go.AddComponent<SelectLevel>().Set("levelName", "").Set("levelTitle", "")
			.Set("titleLabel", UI("Title", go.transform).AddComponent<UILabel>());
		UI("Locked", go.transform).AddComponent<UISprite>().spriteName = "lock";
		UISprite[] stars = new UISprite[5];
		for (int i = 0; i < stars.Length; i++) {
			stars[i] = UI("Star " + (i + 1), go.transform).AddComponent<UISprite>();
			stars[i].spriteName = "star";
		}
		UI("New", go.transform).AddComponent<UILabel>().text = "New";
		UI("Completed", go.transform).AddComponent<UILabel>();
		go.AddComponent<LockedLevel>();
		go.AddComponent<LevelRating>().Set("ratings", stars);
		go.AddComponent<MarkLabels>();
	}

	static partial void RegisterLevelScenes() {
		EngineHost.RegisterScene(LoadingScene, BuildLoading);
		EngineHost.RegisterScene(SelectionScene, BuildSelection);
	}

	// The loading scene between the main scene and a level (UILoading reads GameManager's level name).
	static void BuildLoading() {
		GameObject go = UI("Loading", UIRoot("UI Root (2D) - Loading"));
		go.AddComponent<UILoading>().Set("levelName", MainScene);
		UI("Progress Bar", go.transform).AddComponent<UISlider>().value = 0f;
	}

	// The scene a level's dungeon is loaded into. The selection UI (army wheel, storage boxes, description, enter
	// button) is removed once the cross fade ends; the dungeon loader and the end-of-level curtain stay.
	static void BuildSelection() {
		Transform ui = UIRoot("UI Root (2D) - Selection");
		ui.gameObject.AddComponent<DeleteAfterDungeon>();
		ui.gameObject.AddComponent<DisableSelectionColliders>();
		ui.Find("Camera").tag = "CrossFadeCamera";
		GameObject background = UI("Background", ui);
		background.AddComponent<StretchCheck>().Set("uiStretch", background.AddComponent<UIStretch>());
		background.GetComponent<UIStretch>().enabled = false;

		GameObject progress = UI("Dungeon Load Progress", ui);
		progress.AddComponent<DungeonLoadProgress>();
		UISlider bar = UI("Progress Bar", progress.transform).AddComponent<UISlider>();
		bar.value = 0f;
		Object("Dungeon Loader").AddComponent<LoadDungeonScene>().Set("progressBar", bar);
		Object("GA Area").AddComponent<UpdateGAArea>().Set("selectionScene", true);

		GameObject enter = Button("Enter Dungeon", ui);
		enter.AddComponent<UIButton>();
		enter.AddComponent<DungeonLoaded>();
		CrossFade fade = ui.gameObject.AddComponent<CrossFade>();
		fade.doneButton = enter;

		GameObject curtain = Object("Level Fade");
		curtain.AddComponent<UIPanel>();
		curtain.AddComponent<LevelSelectionFade>().Set("curtain", Object("Curtain", curtain.transform).AddComponent<UISprite>().gameObject);
		curtain.AddComponent<FadeLevel>();
		curtain.AddComponent<LoadingFade>();

		AddArmyWheel(ui, enter);
	}

	// Eight wheel slots (the last four locked behind the "Enhanced" purchase), a home slot for each minion kind
	// with its unit, and the storage boxes (all locked behind the same purchase).
	static void AddArmyWheel(Transform ui, GameObject done) {
		UI("Full Screen", ui).AddComponent<FullScreen>().gameObject.AddComponent<BoxCollider>();
		UILabel description = UI("Description", ui).AddComponent<UILabel>();
		description.gameObject.AddComponent<I2.Loc.Localize>();
		ui.gameObject.AddComponent<LoadDescription>().Set("unitDescription", description);
		UI("Allowed Units", ui).AddComponent<AvailableUnitsForLevel>().Set("allowedUnits", new List<string>());

		List<GameObject> locked = new List<GameObject>();
		GameObject wheel = UI("Wheel", ui);
		GameObject[] slots = new GameObject[8];
		for (int i = 0; i < slots.Length; i++) {
			slots[i] = Button("Slot " + (i + 1), wheel.transform);
			Flash(slots[i]);
			UISprite sprite = slots[i].AddComponent<UISprite>();
			sprite.spriteName = i < 4 ? "empty space" : "locked slot";
			slots[i].AddComponent<UIPlaySound>();
			slots[i].AddComponent<SlotClickSelect>();
			slots[i].AddComponent<SlotFlash>();
			if (i >= 4) {
				slots[i].AddComponent<UnlockSlot>().Set("_image", sprite);
				locked.Add(slots[i]);
			}
		}
		SelectionMenu menu = wheel.AddComponent<SelectionMenu>();
		menu.doneButton = done;
		menu.slots = slots;

		GameObject group = UI("Units", ui);
		group.AddComponent<UnitGroup>();
		foreach (string unit in MinionNames) {
			GameObject home = Button(unit + " Home", group.transform);
			Flash(home);
			home.AddComponent<UISprite>();
			home.AddComponent<UnitHomeSlot>();
			home.AddComponent<UnitHomeSlotFlash>();
			GameObject go = Button(unit, home.transform);
			go.AddComponent<UISprite>().spriteName = unit;
			go.AddComponent<UnitClickSelect>();
			go.AddComponent<UnitConfigHolder>().config = Minion(unit);
			go.AddComponent<UnitDescription>().Set("localizationKey", unit);
			go.AddComponent<CheckUnitAllowedInLevel>();
		}

		GameObject storage = UI("Storage", ui);
		storage.AddComponent<UIPanel>();
		Flash(storage);
		storage.AddComponent<LoadSaveFlash>();
		Button("Save", storage.transform).AddComponent<SignalSave>();
		foreach (string box in new[] { "default", "box1", "box2", "box3", "box4" }) {
			GameObject go = Button(box, storage.transform);
			foreach (string s in new[] { "Background empty", "Background full", "Background locked" }) UI(s, go.transform).AddComponent<UISprite>();
			go.AddComponent<LoadSave>().Set("selectionMenu", menu).Set("storageName", box);
			go.AddComponent<UnlockStorage>();
			locked.Add(go);
		}
		storage.AddComponent<StoreItemManager>().Set("storeCode", LevelLookupTypes.Enhanced).Set("gameObjects", locked.ToArray());
	}

	// A flash: a ping-pong alpha tween, off until played.
	static void Flash(GameObject go) {
		TweenAlpha tween = go.AddComponent<TweenAlpha>();
		tween.style = UITweener.Style.PingPong;
		tween.to = 0.3f;
		tween.enabled = false;
	}

	// An object on its parent's layer (the UI's).
	public static GameObject UI(string name, Transform parent) {
		GameObject go = Object(name, parent);
		go.layer = parent.gameObject.layer;
		return go;
	}

	// A clickable UI object.
	public static GameObject Button(string name, Transform parent) {
		GameObject go = UI(name, parent);
		go.AddComponent<BoxCollider>();
		return go;
	}

	// A window that starts hidden (UIWindow shows it).
	static UIPanel Panel(string name, Transform parent) {
		UIPanel panel = UI(name, parent).AddComponent<UIPanel>();
		panel.alpha = 0f;
		panel.gameObject.SetActive(false);
		return panel;
	}
}
