// The dungeon level's time controls, camera parts, gesture filter and combat sounds.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
	public const float LODCrossover = 30f;

	// A visual with one sprite child (the speed buttons switch children on and off).
	static GameObject SpeedVisual(string name, Transform parent) {
		GameObject go = Object(name, parent);
		Object("Sprite", go.transform).AddComponent<UISprite>();
		return go;
	}

	static partial void AddDungeonCamera(Transform rig, Transform ui) {
		// The start/pause button's Start and Pause halves and its ad, the speed buttons, the speed label, the paused overlay.
		Transform startPause = ui.Find("StartPause");
		Object("Ad", startPause).AddComponent<ShowAd>().Set("placement", "pause").Set("listenForMessage", "");
		foreach (UIStartPauseButtonToggle.StartPause half in new[] { UIStartPauseButtonToggle.StartPause.Start, UIStartPauseButtonToggle.StartPause.Pause }) {
			Transform t = Object(half.ToString(), startPause).transform;
			t.gameObject.AddComponent<UIStartPauseButtonToggle>().Set("type", half)
				.Set("pressedGO", SpeedVisual("Pressed", t)).Set("unPressedGO", SpeedVisual("Unpressed", t));
		}
		foreach (UIChangeGameSpeed.GameSpeedDirection dir in new[] { UIChangeGameSpeed.GameSpeedDirection.Slower, UIChangeGameSpeed.GameSpeedDirection.Faster }) {
			GameObject b = Button("Speed " + dir, ui);
			b.AddComponent<UIChangeGameSpeed>().Set("direction", dir)
				.Set("pressedGO", SpeedVisual("Pressed", b.transform)).Set("unPressedGO", SpeedVisual("Unpressed", b.transform));
		}
		GameObject speed = UI("Speed Changed", ui);
		UI("Label", speed.transform).AddComponent<UILabel>();
		TweenScale tween = speed.AddComponent<TweenScale>();
		tween.from = Vector3.zero;
		tween.duration = 0.25f;
		tween.delay = 1f;
		tween.eventReceiver = speed;
		tween.callWhenFinished = "onShowFinished";
		speed.AddComponent<UISpeedChanged>();
		UI("Paused", ui).AddComponent<UIPaused>();

		// The game camera takes world events (off while paused) and makes the LOD cameras on its first frame.
		GameObject cam = rig.GetComponentInChildren<Camera>().gameObject;
		if (cam.GetComponent<UICamera>() == null) cam.AddComponent<UICamera>().eventReceiverMask = LayerMaskExtensions.NamesToMask("Minion", "Item");
		cam.AddComponent<PauseListener>();
		cam.AddComponent<CreateCameras>().Set("crossoverDistance", LODCrossover);
		cam.AddComponent<CreateCameraBroadcaster>();
		GameObject reset = Button("Reset Camera", ui);
		reset.transform.localPosition = new Vector3(-440f, 330f, 0f);
		reset.GetComponent<BoxCollider>().size = new Vector3(80f, 80f, 1f);
		reset.AddComponent<ResetCameraPosition>();
		reset.AddComponent<TutorialResetCamera>().Set("cameraController", rig.GetComponent<CameraController>());
		// The HUD's camera sees the screen in pixels, as NGUI's 2D camera does; the region takes touches on its widgets.
		Camera hud = ui.GetComponentInChildren<Camera>();
		hud.orthographicSize = Screen.height * 0.5f;
		hud.nearClipPlane = -10f;
		hud.farClipPlane = 10f;
		ui.gameObject.AddComponent<UIRegion>();
		Object("Gestures").AddComponent<GesturesFilter>().uiRegions = new List<UIRegion>();

		// A statue with a near and a far model: FixLayers puts them on the LOD cameras' layers, LODManager switches them.
		GameObject statue = Object("Statue");
		statue.transform.position = new Vector3(-9f, 0f, -5f);
		GameObject near = Object("Near", statue.transform, "LOD0"), far = Object("Far", statue.transform, "LOD1");
		statue.AddComponent<FixLayers>().Set("mainLayer", "Wall").Set("lod0", new[] { near.transform }).Set("lod1", new[] { far.transform });
		statue.AddComponent<LODManager>().Set("distances", new[] { LODCrossover * LODCrossover });

		// The units' combat sounds.
		foreach (string unit in MinionNames) UnitSounds(Minion(unit).unitPrefab.gameObject, unit);
		foreach (string unit in MobNames) UnitSounds(Mob(unit).unitPrefab.gameObject, unit);
	}

	static void UnitSounds(GameObject prefab, string unit) {
		if (prefab.GetComponent<AISoundEffects>() == null)
			prefab.AddComponent<AISoundEffects>().Set("melee", unit + " melee").Set("range", unit + " range").Set("die", unit + " die");
	}
}
