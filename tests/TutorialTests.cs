using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial level from its button: the selection steps of the "Tutorial" scene, then the dungeon steps that
// the additive "Tutorial Dungeon" adds, each waiting for its action; then "OnTutorialFinished".
public class TutorialTests : GameTest {
	static GameObject Find(string path) { return GameObject.Find(path); }
	static GameObject Description { get { return GameObject.FindWithTag("DescriptionButton"); } }
	static string Text { get { return Description.GetComponentInChildren<UILabel>().text; } }
	static GameObject Dwarf { get { return Find("Units/Dwarf Home/Dwarf"); } }
	static CameraController Cam { get { return (CameraController)UnityEngine.Object.FindObjectOfType(typeof(CameraController)); } }
	static MinionBase Placed { get { return UnityEngine.Object.FindObjectsOfType<MinionBase>().SingleOrDefault(); } }
	static readonly Vector3 Floor = Scenes.BarracksPosition + new Vector3(-3f, 0f, 0f);
	static readonly Vector2 Middle = new Vector2(512f, 384f);

	static string[] Sent { get { return GA.API.Events.Select(e => e.eventID).Where(id => id.StartsWith("tutorial:")).ToArray(); } }
	// The step running now (each start sends its number after "begin").
	static int Step { get { return Sent.Length - 2; } }

	static void Tap(Vector3 world) { FingerGestures.Tap(Camera.main.WorldToScreenPoint(world)); }

	static void Turn(float degrees) { Scenes.TurnDial("New Unit Menu", degrees); }

	// The player's action for each step; null where the step goes on by itself.
	static readonly Action[] Actions = {
		() => UICamera.Click(Description),
		() => { UICamera.Press(Dwarf, true); UICamera.Drop(Dwarf, Find("Wheel/Slot 1")); },
		null,
		() => { UICamera.Click(Find("Enter Dungeon")); EngineHost.RunUntil(() => Find("UI Root (2D) - Selection") == null, 300); },
		() => FingerGestures.TwoFingerDrag(Middle, new Vector2(30f, 0f)),
		() => FingerGestures.Pinch(Middle, 50f),
		() => FingerGestures.Drag(Middle, new Vector2(40f, 0f)),
		null,
		() => Tap(Floor),
		() => { Turn(45f); UICamera.Click(Find("Popup Menu/New Unit Menu/Selection")); },
		() => Tap(Placed.transform.position + Vector3.up * 0.5f),
		() => UICamera.Click(Find("Dungeon UI/StartPause")),
		() => UICamera.Click(Description),
	};

	static void Tutorial() {
		Boot();
		UIPanel green = Find("UI Root").transform.Find("Dungeons Green").GetComponent<UIPanel>();
		UIWindow.Show(green);
		EngineHost.RunSeconds(0.5f);
		Assert.True(UICamera.Click(green.transform.Find("Tutorial").gameObject));
		Assert.True(EngineHost.RunUntil(() => Step == 0, 300));
		EngineHost.RunSeconds(1f);
	}

	// Plays the steps before step n: each stays put until its action is done, then the next one starts.
	static void Play(int n) {
		for (int i = Step; i < n; i++) {
			if (Actions[i] != null) {
				EngineHost.RunSeconds(0.5f);
				Assert.Equal(i, Step);
				Actions[i]();
			}
			Assert.True(EngineHost.RunUntil(() => Step > i, 300));
			EngineHost.RunSeconds(1f);
		}
	}

	[Fact]
	public void TheTutorialRunsItsStepsInNameOrderEachWaitingForItsAction() {
		Tutorial();
		Assert.Equal(Scenes.TutorialScene, Application.loadedLevelName);
		Assert.Equal("Welcome, keeper! Your dungeon needs an army.\n[999999]Tap to continue", Text);
		Assert.False(UICamera.Click(Dwarf));

		Play(3);
		Assert.NotNull(Find("Wheel/Slot 1/Dwarf"));
		Assert.NotNull(Find("Wheel/Slot 2/Human"));
		Play(4);
		Assert.Equal("Drag two fingers to look around", Text);
		Assert.NotNull(Find("Tutorial Steps"));

		Play(8);
		Assert.Equal(40f, Cam.IdealDistance);
		Assert.Equal(new Vector3(2f, 0f, -2f), Cam.IdealPanOffset);
		Play(13);
		Assert.Equal("Human", Placed.unitName);
		Assert.True(SceneManager.Instance.GameStarted);

		Assert.True(EngineHost.RunUntil(() => Sent.Last() == "tutorial:gameplay:finished", 60));
		Assert.Equal(new[] { "begin" }.Concat(Enumerable.Range(0, 13).Select(i => i.ToString("D2"))).Concat(new[] { "finished" })
			.Select(s => "tutorial:gameplay:" + s), Sent);

		// "OnTutorialFinished": the camera, the selector and the colliders are free again, the hint block is gone.
		EngineHost.RunFrames(1);
		Assert.True(TutorialManager.Instance == null);
		Assert.False(Cam.IsDraggingUnit);
		Assert.True(Cam.allowPanning && Cam.allowPinchZoom);
		TutorialObjectSelector selector = TutorialObjectSelector.Instance;
		Assert.True(selector.canFireSingleTap && selector.canFireGroundSelected && selector.canFireMinionSelected && selector.canFireInvalidSelected);
		Assert.True(Find("Dungeon UI/Speed Faster").collider.enabled);
		Assert.False(Find("EndGame/EndGameButton").collider.enabled);
		Assert.True(Find("Popup Menu").transform.Find("New Unit Menu/Selection").collider.enabled);
		Assert.Null(Find("Tutorial Valid Block"));
	}

	[Fact]
	public void UntilItsActionAStepHoldsBackTheRest() {
		Tutorial();
		Play(1);
		// A drop beside the wheel puts the unit back and the step waits on.
		UICamera.Press(Dwarf, true);
		Assert.True(UICamera.Drop(Dwarf, Find("Full Screen Collider")));
		Assert.Equal("Dwarf Home", Dwarf.transform.parent.name);
		Assert.Equal(new Vector3(0f, 0f, -1f), Dwarf.transform.localPosition);
		EngineHost.RunSeconds(1f);
		Assert.Equal(1, Step);

		// While panning is taught, only the pan works: no zoom, no start, no dial from a ground tap.
		Play(4);
		float distance = Cam.IdealDistance;
		FingerGestures.Pinch(Middle, 50f);
		Assert.Equal(distance, Cam.IdealDistance);
		Assert.False(UICamera.Click(Find("Dungeon UI/StartPause")));
		bool popup = false;
		Messenger<GameObject>.AddListener("ShowPopup", go => popup = true);
		Tap(Floor);
		Assert.False(popup);
		Assert.True(Find("Options Button").collider.enabled);

		// The pan step goes on three seconds after the first two-finger drag.
		Vector3 pan = Cam.IdealPanOffset;
		Actions[4]();
		Assert.NotEqual(pan, Cam.IdealPanOffset);
		EngineHost.RunSeconds(2.8f);
		Assert.Equal(4, Step);
		EngineHost.RunSeconds(0.3f);
		Assert.Equal(5, Step);
	}

	[Fact]
	public void TheWheelStepLetsTheSelectionGoOnlyOnItsTarget() {
		Tutorial();
		Play(9);
		GameObject selection = Find("Popup Menu/New Unit Menu/Selection");
		Assert.False(selection.collider.enabled);
		Turn(45f);
		Assert.True(selection.collider.enabled);
		Assert.Equal("Tap the middle to call him", Text);
		Turn(-45f);
		Assert.False(selection.collider.enabled);
		Assert.Equal("Turn the wheel to the human", Text);
		Assert.False(UICamera.Click(selection));
		EngineHost.RunSeconds(1f);
		Assert.Equal(9, Step);
		Assert.Null(Placed);

		// The opened dial brings no wheel tip in the tutorial; its hint block follows "ShowValidBlock"/"HideValidBlock".
		Assert.Equal("", Find("Tips/Tip Left Bottom").GetComponentInChildren<UILabel>().text);
		Renderer block = Find("Tutorial Valid Block").renderer;
		Assert.False(block.enabled);
		Messenger.Broadcast("ShowValidBlock");
		Assert.True(block.enabled);
		Messenger.Broadcast("HideValidBlock");
		Assert.False(block.enabled);
	}

	// Leaving at the step that waits for a minion tap: a later level's minion taps still open the minion's dial.
	[Fact]
	public void ALevelAfterATutorialLeftAtTheMinionStepStillOpensTheMinionDial() {
		Tutorial();
		Play(10);
		LoadLevel1(2);
		BaseConfig[] army = new BaseConfig[8];
		army[0] = Scenes.Minion("Human");
		Messenger<BaseConfig[]>.Broadcast("AssignSelections", army);
		Messenger.Broadcast("FadeFinished");
		Messenger<MenuArgs>.Broadcast("DeployMinion", new MenuArgs(army[0], Scenes.BarracksPosition));
		EngineHost.RunSeconds(0.5f);
		Tap(Placed.transform.position + Vector3.up * 0.5f);
		EngineHost.RunFrames(2);
		Assert.True(Find("Popup Menu").transform.Find("Existing Minion Menu").gameObject.activeSelf);
	}
}
