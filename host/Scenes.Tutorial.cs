// The tips of a level's UI, and the tutorial scenes ("Tutorial" and its additive "Tutorial Dungeon").
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
	// The tip corners (a tween sliding in a tappable box with a label) and the tips a level's TipManager holds.
	public static TipManager AddTips(Transform ui) {
		GameObject go = Object("Tips", ui);
		go.layer = ui.gameObject.layer;
		TipManager tips = go.AddComponent<TipManager>();
		// The two signs pick the corner, e.g. (1, -1) is right bottom.
		tips.rightTopTween = TipCorner(go.transform, "Tip Right Top", 1, 1);
		tips.rightBottomTween = TipCorner(go.transform, "Tip Right Bottom", 1, -1);
		tips.leftTopTween = TipCorner(go.transform, "Tip Left Top", -1, 1);
		tips.leftBottomTween = TipCorner(go.transform, "Tip Left Bottom", -1, -1);
		// Three generic tips; the first two let the alignment be random, the third is fixed top
		// left.
		tips.genericTips = new TipData[] {
			Tip("Tip 0", "Minions level up when you upgrade them.", TipAlignment.RandomAlign),
			Tip("Tip 1", "Mages heal nearby minions.", TipAlignment.RandomAlign),
			Tip("Tip 2", "Rangers shoot over walls.", TipAlignment.TopLeft) };
		tips.lowGold = Tip("Low Gold", "Your gold is running low!", TipAlignment.TopRight);
		tips.lowMana = Tip("Low Mana", "Mana comes back over time.", TipAlignment.BottomRight);
		tips.spinWheel = Tip("Spin Wheel", "Spin the wheel to pick a minion.", TipAlignment.BottomLeft);
		tips.speedChange = Tip("Speed", "Tap the speed button to play faster.", TipAlignment.RandomAlign);
		return tips;
	}

	static TweenPosition TipCorner(Transform parent, string name, int x, int y) {
		GameObject go = Object(name, parent);
		go.layer = parent.gameObject.layer;
		TweenPosition tween = go.AddComponent<TweenPosition>();
		// Tips slide only horizontally, from 760 to 410 units out on the corner's side, keeping y
		// at ±300; e.g. left top goes from (-760, 300) to (-410, 300).
		tween.from = new Vector3(x * 760, y * 300, 0);
		tween.to = new Vector3(x * 410, y * 300, 0);
		tween.duration = 0.5f;
		tween.enabled = false;
		// The box starts at the tween's start point, so it sits off to the side before the first
		// play.
		go.transform.localPosition = tween.from;
		go.AddComponent<BoxCollider>().size = new Vector3(200, 80, 1);
		Object("Label", go.transform).AddComponent<UILabel>();
		return tween;
	}

	static TipData Tip(string name, string text, TipAlignment alignment) {
		// Tips are created at run time as ScriptableObject instances; name and creationName both
		// get the given name.
		TipData tip = ScriptableObject.CreateInstance<TipData>();
		tip.name = tip.creationName = name;
		tip.tip = text;
		tip.alignment = alignment;
		return tip;
	}

	static partial void AddDungeonTips(Transform ui) {
		// The returned manager is not used here; the tips object is simply added under the
		// dungeon's UI.
		AddTips(ui);
	}

	public const string TutorialScene = "Tutorial", TutorialDungeonScene = "Tutorial Dungeon";

	static partial void RegisterTutorialScenes() {
		EngineHost.RegisterScene(TutorialScene, BuildTutorial);
		EngineHost.RegisterScene(TutorialDungeonScene, BuildTutorialDungeon);
	}

	// The selection scene with the tutorial dungeon's loader, and the tutorial's UI root: the manager, its pointer
	// and description (tapped to go on), a full-screen drop catcher and the selection steps.
	static void BuildTutorial() {
		BuildSelection();
		GameObject loader = GameObject.Find("Dungeon Loader");
		// DestroyImmediate removes the selection scene's loader script in this call, so only
		// LoadTutorialDungeon drives the loader and its progress bar.
		UnityEngine.Object.DestroyImmediate(loader.GetComponent<LoadDungeonScene>());
		loader.AddComponent<LoadTutorialDungeon>().Set("progressBar", GameObject.Find("Dungeon Load Progress/Progress Bar").GetComponent<UISlider>());

		Transform root = UIRoot("UI Root (2D) - Tutorial");
		GameObject pointer = UI("Tutorial Pointer", root);
		// The pointer's move and turn tweens start off until played.
		pointer.AddComponent<TweenPosition>().enabled = false;
		pointer.AddComponent<TweenRotation>().enabled = false;
		UI("Sprite", pointer.transform).AddComponent<UISprite>();
		GameObject description = Button("Tutorial Description", root);
		description.tag = "DescriptionButton";
		description.AddComponent<UISprite>();
		UI("Label", description.transform).AddComponent<UILabel>();
		GameObject drops = Button("Full Screen Collider", root);
		drops.tag = "FullScreenCollider";
		// The manager starts with empty step and option-button lists, and gets the pointer and the
		// tappable description.
		root.gameObject.AddComponent<TutorialManager>().Set("description", description).Set("pointer", pointer)
			.Set("steps", new List<TutorialStep>()).Set("optionButtons", new List<Collider>());

		// Found by path in the selection scene built above; the dwarf and wheel slot 1 are the
		// step's active objects, and the dwarf's parent is recorded.
		GameObject dwarf = GameObject.Find("Units/Dwarf Home/Dwarf");
		GameObject slot = GameObject.Find("Wheel/Slot 1");
		AddTutorialStep<TutorialUIDrop>(root, "Step 01 Drag", "Drag the dwarf onto the wheel", dwarf, slot)
			.Set("dragObject", dwarf).Set("dropTarget", slot).Set("originalParent", dwarf.transform.parent.gameObject);
		TutorialUISetup setup = AddTutorialStep<TutorialUISetup>(root, "Step 02 Setup", "The rest of your army joins it");
		// The field names stand as they are: the dwarf and slot 1 fill the goblinFighter pair, the
		// human and slot 2 fill the goblinMage pair.
		setup.Set("goblinFighter", dwarf.transform).Set("goblinFighterSlot", slot.transform);
		setup.Set("goblinMage", GameObject.Find("Units/Human Home/Human").transform).Set("goblinMageSlot", GameObject.Find("Wheel/Slot 2").transform);
		AddTutorialStep<TutorialUIEnterDungeonButton>(root, "Step 03 Enter", "Enter the dungeon", GameObject.Find("Enter Dungeon"));
		// The hierarchy's order is not the steps' order: their names are.
		AddTutorialStep<TutorialUIWait>(root, "Step 00 Welcome", "Welcome, keeper! Your dungeon needs an army");
	}

	// A dungeon level whose taps go through the tutorial's selector, the dungeon steps (added to the manager by
	// TutorialAddSteps) and a hint block that the end of the tutorial removes.
	static void BuildTutorialDungeon() {
		BuildDungeon(TutorialDungeonScene);
		GameObject cam = GameObject.Find("CameraController/Main Camera");
		// Same swap as the loader: the dungeon's ObjectSelector goes at once, so only the tutorial
		// selector takes taps.
		UnityEngine.Object.DestroyImmediate(cam.GetComponent<ObjectSelector>());
		cam.AddComponent<TutorialObjectSelector>();
		// These paths follow the popup dials that AddDungeonUI builds: the dongle, the first slot
		// and the selection button of the new-unit dial.
		Transform menu = GameObject.Find("Popup Menu/New Unit Menu").transform;
		UIMenuDongle dongle = menu.Find("Dongle").GetComponent<UIMenuDongle>();
		GameObject one = menu.Find("Dial/Slot 0").gameObject, select = menu.Find("Selection").gameObject;
		Transform existing = GameObject.Find("Popup Menu/Existing Minion Menu").transform;
		// GameObject.Find returns null when no active Options Button exists; the next line then
		// passes a null collider.
		GameObject options = GameObject.Find("Options Button");

		Transform steps = Object("Tutorial Steps").transform;
		steps.gameObject.AddComponent<TutorialAddSteps>().Set("optionsButton", options != null ? options.collider : null)
			.Set("endGameButton", GameObject.Find("EndGame/EndGameButton").collider);
		AddTutorialStep<TutorialScrollWheelSetup>(steps, "Step 18 Ready", "Defend your gold");
		AddTutorialStep<TutorialUIPan>(steps, "Step 10 Pan", "Drag two fingers to look around");
		AddTutorialStep<TutorialUIZoom>(steps, "Step 11 Zoom", "Pinch to zoom");
		AddTutorialStep<TutorialUIRotate>(steps, "Step 12 Rotate", "Drag one finger to turn");
		// Empty text makes AddTutorialStep hide the description; the step only moves the camera.
		AddTutorialStep<ZoomIn>(steps, "Step 13 Zoom In", "").Set("endPos", new Vector3(2f, 0f, -2f)).Set("distance", 40f).Set("speed", 30f);
		AddTutorialStep<TutorialUIPlaceMinion>(steps, "Step 14 Place", "Tap the floor to call a minion", GameObject.Find("Dungeon/Ground"))
			.Set("dongle", dongle).Set("positionOne", one);
		// The top-right drag quarter and the dongle are the active objects while the player turns
		// to the human.
		AddTutorialStep<TutorialScrollWheel>(steps, "Step 15 Wheel", "Turn the wheel to the human", menu.Find("Top Right").gameObject, dongle.gameObject)
			.Set("targetName", "Human").Set("menuDial", menu.Find("Dial").gameObject).Set("selectionButton", select)
			.Set("dongle", dongle).Set("newDescription", "Tap the middle to call him").Set("positionOne", one);
		AddTutorialStep<TutorialUIUpdateMinion>(steps, "Step 16 Minion", "Tap your human").Set("unitName", "Human")
			.Set("dongle", existing.Find("Dongle").GetComponent<UIMenuDongle>()).Set("positionOne", existing.Find("Dial").GetChild(0).gameObject);
		AddTutorialStep<TutorialUIButton>(steps, "Step 17 Start", "Start the waves", GameObject.Find("Dungeon UI/StartPause"));

		MeshRenderer block = Object("Tutorial Valid Block").AddComponent<MeshRenderer>();
		block.gameObject.AddComponent<UITutorialDisplayValidBlock>();
		// Marked to destroy its whole object once the tutorial finishes.
		block.gameObject.AddComponent<TutorialDeleteAfterFinished>().Set("destroyGameObject", true);
	}

	/// <summary>
	/// Each step is a child holding a TutorialStep plus the behaviour T, which is returned for
	/// further Set calls.
	/// </summary>
	static T AddTutorialStep<T>(Transform parent, string name, string text, params GameObject[] actives) where T : Component {
		GameObject go = Object(name, parent);
		TutorialStep step = go.AddComponent<TutorialStep>();
		step.description = text;
		// An empty description hides the description box for that step.
		step.hideDescription = text == "";
		step.pointerTime = 0.5f;
		step.descriptionTime = 0.25f;
		// The pointer's x grows by 20 with the parent's child count at this point, e.g. three
		// children give (60, 100, 0).
		step.pointerPosition = new Vector3(parent.childCount * 20f, 100f, 0f);
		// With no objects given, actives is an empty array, not null.
		step.actives = actives;
		return go.AddComponent<T>();
	}
}
