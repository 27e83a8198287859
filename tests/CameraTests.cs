/*
 * Checks the level 1 camera rig by feeding FingerGestures simulated drags, pinches and taps, then
 * running EngineHost frames so the rig eases toward its ideal pan, distance and turn. Level boots,
 * loads level 1, finds the rig by its CameraController tag and, unless told not to, broadcasts
 * FadeFinished, before which gestures are dropped. Distance is the length of the main camera's
 * local offset from the rig.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest {
	CameraController rig;
	Transform cam;
	static readonly Vector2 Screen = new Vector2(600f, 300f);

	void Level(bool fade = true) {
		Boot();
		LoadLevel1(10);
		rig = GameObject.FindWithTag("CameraController").GetComponent<CameraController>();
		cam = Camera.main.transform;
		if (fade) Messenger.Broadcast("FadeFinished");
	}

	float Distance { get { return cam.localPosition.magnitude; } }

	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void GesturesPanZoomAndTurnTheRigAndResetPutsItBack() {
		Level();
		float start = Distance;
		// 70.71 is 50 times the square root of 2: the (0, 35.36, -35.36) offset used below has
		// length 50 and is scaled by Distance / 50.
		Assert.Equal(70.71f, start, 2);

		FingerGestures.TwoFingerDrag(Screen, new Vector2(100f, 50f));
		FingerGestures.Pinch(Screen, 200f);
		// A (100, 50) pixel two-finger drag sets the ideal pan to (-10, 0, -5) at once, a tenth of
		// a unit per pixel against the drag; a 200-pixel pinch cuts the ideal distance by 20.
		Near(new Vector3(-10f, 0f, -5f), rig.IdealPanOffset);
		Assert.Equal(start - 20f, rig.IdealDistance, 3);
		EngineHost.RunFrames(5);
		// After 5 frames the rig is moving but not there yet, so it eases rather than jumps; after
		// 3 seconds it has arrived.
		Assert.InRange(rig.transform.position.x, -9.9f, -1f);
		EngineHost.RunSeconds(3f);
		Near(new Vector3(-10f, 0f, -5f), rig.transform.position);
		Assert.Equal(start - 20f, Distance, 2);

		FingerGestures.Drag(Screen, new Vector2(60f, 10f));
		// A 60-pixel drag turns the rig by 30 degrees at once, half a degree per pixel; the camera
		// keeps its offset, rotated with the rig and scaled by Distance / 50.
		Assert.Equal(30f, rig.transform.localEulerAngles.y, 2);
		Near(rig.transform.position + rig.transform.rotation * new Vector3(0f, 35.36f, -35.36f) * (Distance / 50f), cam.position);

		UICamera.Click(GameObject.Find("Dungeon UI/Reset Camera"));
		// Reset Camera zeroes the turn at once, while pan and distance ease back over the next
		// seconds.
		Assert.Equal(0f, rig.transform.localEulerAngles.y, 2);
		EngineHost.RunSeconds(3f);
		Near(Vector3.zero, rig.transform.position);
		Assert.Equal(start, Distance, 2);
	}

	[Fact]
	public void SwitchesLockTheGesturesAndZoomIsClamped() {
		Level();
		rig.allowPanning = false;
		rig.allowPinchZoom = false;
		// With these three switches set, none of the three gestures below moves, zooms or turns
		// the rig.
		rig.IsDraggingUnit = true;
		FingerGestures.TwoFingerDrag(Screen, new Vector2(100f, 0f));
		FingerGestures.Pinch(Screen, 200f);
		FingerGestures.Drag(Screen, new Vector2(60f, 0f));
		EngineHost.RunSeconds(1f);
		Near(Vector3.zero, rig.transform.position);
		Assert.Equal(70.71f, Distance, 2);
		Assert.Equal(0f, rig.transform.localEulerAngles.y, 2);

		rig.allowPinchZoom = true;
		FingerGestures.Pinch(Screen, 5000f);
		// Pinches far past either end clamp the ideal distance to minDistance, then maxDistance,
		// and the camera eases to the clamp.
		Assert.Equal(rig.minDistance, rig.IdealDistance);
		FingerGestures.Pinch(Screen, -5000f);
		Assert.Equal(rig.maxDistance, rig.IdealDistance);
		EngineHost.RunSeconds(3f);
		Assert.Equal(rig.maxDistance, Distance, 2);
	}

	[Fact]
	public void GesturesFilterDropsTouchesBeforeTheFadeAndOverTheHUD() {
		Level(false);
		FingerGestures.TwoFingerDrag(Screen, new Vector2(100f, 0f));
		Assert.Equal(Vector3.zero, rig.IdealPanOffset);

		Messenger.Broadcast("FadeFinished");
		FingerGestures.TwoFingerDrag(Screen, new Vector2(100f, 0f));
		Near(new Vector3(-10f, 0f, 0f), rig.IdealPanOffset);

		string tapped = null;
		System.Action<GameObject, Vector2> ground = (go, p) => tapped = "ground " + go.name, invalid = (go, p) => tapped = "invalid";
		ObjectSelector.GroundTapped += ground;
		ObjectSelector.InvalidTapped += invalid;
		Camera hud = GameObject.Find("Dungeon UI/Camera").GetComponent<Camera>();
		Vector2 overButton = hud.WorldToScreenPoint(GameObject.Find("Dungeon UI/Reset Camera").transform.position);
		FingerGestures.Tap(overButton);
		// A tap over the HUD's Reset Camera button raises neither event; 45 pixels to its right it
		// raises InvalidTapped.
		Assert.Null(tapped);
		FingerGestures.Tap(overButton + new Vector2(45f, 0f));
		Assert.Equal("invalid", tapped);
		FingerGestures.Tap(Camera.main.WorldToScreenPoint(new Vector3(5f, 0f, -3f)));
		Assert.Equal("ground Ground", tapped);
		// These events belong to the ObjectSelector type, so the handlers are removed to keep them
		// out of later tests.
		ObjectSelector.GroundTapped -= ground;
		ObjectSelector.InvalidTapped -= invalid;
	}

	[Fact]
	public void CameraUtilsPicksTheNearestPickableObjectAndTheGroundPoint() {
		Level();
		Camera main = Camera.main;
		Vector2 wall = main.WorldToScreenPoint(new Vector3(0f, 1f, -1.5f));
		Assert.Equal("Wall Middle", CameraUtils.PickObject(main, wall).name);
		Vector2 floor = main.WorldToScreenPoint(new Vector3(5f, 0f, -3f));
		Assert.Equal("Ground", CameraUtils.PickObject(main, floor).name);
		Near(new Vector3(5f, 0f, -3f), CameraUtils.GetWorldPos(main, floor));
		// A point that hits nothing, or no camera at all, gives null.
		Assert.Null(CameraUtils.PickObject(main, new Vector2(50f, 50f)));
		Assert.Null(CameraUtils.PickObject(null, floor));

		// A mob (Enemy layer) is not pickable; a minion is.
		GameObject mob = Object.Instantiate(Scenes.Mob("Goblin").unitPrefab.gameObject, new Vector3(5f, 0f, -3f), Quaternion.identity) as GameObject;
		// The Goblin stands on the floor point, yet the ground behind it is picked until its layer
		// becomes Minion.
		Assert.Equal("Ground", CameraUtils.PickObject(main, floor).name);
		mob.layer = LayerMask.NameToLayer("Minion");
		Assert.Same(mob, CameraUtils.PickObject(main, floor));
	}

	[Fact]
	public void LODCamerasAreMadeOnceAndTheStatueSwitchesModelsByDistance() {
		Level();
		Camera lod0 = cam.Find("Camera LOD0").camera, lod1 = cam.Find("Camera LOD1").camera;
		Assert.Equal(0.3f, lod0.nearClipPlane);
		// The near LOD camera reaches 10 units past the crossover, where the far one begins, so
		// their ranges overlap.
		Assert.Equal(Scenes.LODCrossover + 10f, lod0.farClipPlane);
		Assert.Equal(Scenes.LODCrossover, lod1.nearClipPlane);
		Assert.Equal(Camera.main.farClipPlane, lod1.farClipPlane);
		Assert.Equal(0f, lod0.depth);
		// The far camera has the lower depth, so Unity renders it first and the near one draws
		// over it.
		Assert.Equal(-1f, lod1.depth);
		Assert.Equal(LayerMaskExtensions.NamesToMask("LOD0", "Wall", "Ceiling"), (LayerMask)lod0.cullingMask);
		Assert.Equal(LayerMaskExtensions.NamesToMask("LOD1", "Wall", "Ceiling"), (LayerMask)lod1.cullingMask);
		Assert.Null(cam.GetComponent<CreateCameras>());
		Messenger<Camera>.Broadcast("CreateModelCameras", Camera.main, MessengerMode.DONT_REQUIRE_LISTENER);
		// A second CreateModelCameras broadcast, with CreateCameras already gone, adds no third
		// camera.
		Assert.Equal(2, cam.childCount);

		Transform statue = GameObject.Find("Statue").transform;
		Transform near = statue.Find("Near"), far = statue.Find("Far");
		Assert.Equal(LayerMask.NameToLayer("LOD0"), near.gameObject.layer);
		Assert.Equal(LayerMask.NameToLayer("LOD1"), far.gameObject.layer);
		Assert.Equal(LayerMask.NameToLayer("Wall"), statue.gameObject.layer);
		Assert.False(near.gameObject.activeSelf);
		Assert.True(far.gameObject.activeSelf);

		FingerGestures.TwoFingerDrag(Screen, new Vector2(90f, 0f));
		FingerGestures.Pinch(Screen, 510f);
		EngineHost.RunSeconds(3f);
		Assert.True(near.gameObject.activeSelf);
		Assert.False(far.gameObject.activeSelf);
		UICamera.Click(GameObject.Find("Dungeon UI/Reset Camera"));
		EngineHost.RunSeconds(3f);
		Assert.False(near.gameObject.activeSelf);
		Assert.True(far.gameObject.activeSelf);
	}
}
