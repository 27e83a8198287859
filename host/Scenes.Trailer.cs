// The trailer scene (units walk their paths into triggers, fight, shoot, die; corner labels, camera paths, end card,
// the music fading out). The developer tools scene (prefs dump and tests, transparency and screenshot tools, the UI
// event logger, the small test scripts) and the unit showcase (with the timing logger and the unit test tools).
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public static partial class Scenes {
	public const string TrailerScene = "Trailer", DevToolsScene = "Dev Tools", ShowcaseScene = "Showcase";

	static partial void RegisterTrailerScenes() {
		EngineHost.RegisterScene(TrailerScene, BuildTrailer);
		EngineHost.RegisterScene(DevToolsScene, BuildDevTools);
		EngineHost.RegisterScene(ShowcaseScene, BuildShowcase);
	}

	// The knight stands in the start trigger and charges the orc; the archer walks up and shoots; after the volley the
	// knight kills the orc and walks on past a label and the second camera path; then the dwarf walks past the showcase
	// and a label, through the music trigger (the music fades), into the end trigger.
	static void BuildTrailer() {
		Object("Main Camera", null, "MainCamera").AddComponent<Camera>();
		CameraPathBezierAnimator path1 = Object("Camera Path 1").AddComponent<CameraPathBezierAnimator>();
		CameraPathBezierAnimator path2 = Object("Camera Path 2").AddComponent<CameraPathBezierAnimator>();
		GameObject director = Object("Director");
		director.AddComponent<StartMovingCamera>().Set("delayCamera", 0.5f).Set("delayMusic", 1f).Set("cameraPath", path1)
			.Set("playMusic", true).Set("audioSource", director.AddComponent<AudioSource>());
		director.AddComponent<MainTrailerFadeListener>().Set("cameraAnim", path1);
		director.AddComponent<SetTimeScale>();
		Object("effects").AddComponent<SpawnPool>().poolName = "effects";

		GameObject orc = TrailerUnit("Orc", new Vector3(7.2f, 0f, 0f), "Charge", null);
		orc.layer = LayerMask.NameToLayer("Enemy");
		orc.AddComponent<FightOnStart>();
		orc.AddComponent<MeleeCombatListener>().Set("message", "Charge").Set("animation", "attack");
		orc.AddComponent<DeathListener>().Set("message", "OrcDies").Set("animation", "die");
		orc.AddComponent<DeathOnStart>().Set("message", "OrcDies").Set("wait", 1f).Set("messageToSend", "Advance");

		GameObject knight = TrailerUnit("Knight", Vector3.zero, "Charge", new Vector3(6f, 0f, 0f));
		knight.AddComponent<FightOnStopped>();
		knight.AddComponent<MeleeCombatListener>().Set("message", "Charge").Set("animation", "attack");
		knight.AddComponent<DeathTrigger>().Set("message", "Volley").Set("messageToSend", "OrcDies");
		knight.AddComponent<MoveAfterKillListener>().Set("path", new[] { new Vector3(16f, 0f, 0f) });

		GameObject bolt = EngineHost.Prefab("Bolt");
		bolt.transform.localScale = Vector3.one * 0.3f;
		bolt.AddComponent<ParticleSystem>();
		bolt.AddComponent<BoxCollider>().isTrigger = true;
		bolt.AddComponent<Rigidbody>().isKinematic = true;
		bolt.AddComponent<TrailerMissileTracking>().Set("speed", 10f);
		GameObject archer = TrailerUnit("Archer", new Vector3(-2f, 0f, -3f), "Charge", new Vector3(2f, 0f, -3f));
		archer.AddComponent<RangeCombatTrigger>().Set("messageToSend", "Volley");
		archer.AddComponent<RangeCombatListener>().Set("message", "Volley").Set("missilePrefab", bolt.transform).Set("target", orc.transform)
			.Set("animation", "shoot").Set("volleyDelay", 2.5f).Set("missileDelay", 0.3f);

		TrailerUnit("Dwarf", new Vector3(0f, 0f, 4f), "Advance", new Vector3(16f, 0f, 4f));
		GameObject showcase = Object("Showcase");
		showcase.transform.position = new Vector3(5f, 0f, 7f);
		GameObject smoke = EngineHost.Prefab("Smoke");
		smoke.AddComponent<ParticleSystem>();
		RotateUnit rotate = showcase.AddComponent<RotateUnit>().Set("effect", showcase.AddComponent<FireEffect>().Set("effect", smoke))
			.Set("units", new List<GameObject> { Object("Banner 1", showcase.transform), Object("Banner 2", showcase.transform) });

		Trigger<NextUnitTrigger>("Start Trigger", Vector3.zero).Set("message", "Charge");
		Trigger<LabelTrigger>("Label Knights", new Vector3(3f, 0f, 0f)).Set("label", LabelTrigger.LabelLocation.TopLeft).Set("text", "The knights charge");
		Trigger<NextCameraTrigger>("Camera Trigger", new Vector3(11f, 0f, 0f)).Set("cameraPath", path2);
		Trigger<EffectTrigger>("Effect Trigger", new Vector3(5f, 0f, 4f)).Set("unit", rotate);
		Trigger<LabelTrigger>("Label Dwarves", new Vector3(9f, 0f, 4f)).Set("label", LabelTrigger.LabelLocation.BottomRight).Set("text", "The dwarves hold");
		// The dwarf's last trigger before the end fades the director's music and the camera out.
		Trigger<MusicTrigger>("Music Trigger", new Vector3(12f, 0f, 4f)).Set("audio", director.GetComponent<AudioSource>()).Set("fadeTime", 2f);
		Trigger<EndTrailerTrigger>("End Trigger", new Vector3(15f, 0f, 4f));
		// Logs the knight passing.
		Trigger<TempTrigger>("Temp Trigger", new Vector3(1.5f, 0f, 0f));

		Transform ui = UIRoot("Trailer UI");
		UpdateLabel labels = ui.gameObject.AddComponent<UpdateLabel>();
		foreach (string corner in new[] { "TL", "TR", "BL", "BR" }) {
			GameObject label = UI("Label " + corner, ui);
			label.AddComponent<UILabel>().alpha = 0f;
			FadeTween(label);
			label.AddComponent<LabelListener>();
			labels.Set("label" + corner, label);
		}
		GameObject end = UI("End Card", ui);
		FadeTween(UI("Logo", end.transform)).gameObject.AddComponent<UISprite>().alpha = 0f;
		FadeTween(UI("Title", end.transform)).gameObject.AddComponent<UILabel>().alpha = 0f;
		end.AddComponent<EndTrailerListener>();
	}

	static GameObject TrailerUnit(string name, Vector3 at, string message, Vector3? to) {
		GameObject unit = Object(name);
		unit.transform.position = at;
		unit.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
		unit.AddComponent<Rigidbody>().isKinematic = true;
		Object("Model", unit.transform).AddComponent<Animation>();
		if (to.HasValue) {
			unit.AddComponent<UnitPathListener>().Set("message", message).Set("path", new[] { to.Value }).Set("speed", 3f);
			unit.AddComponent<UnitAnimateWalkListener>().Set("message", message).Set("animation", "walk");
		}
		return unit;
	}

	static T Trigger<T>(string name, Vector3 at) where T : Component {
		GameObject go = Object(name);
		go.transform.position = at;
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go.AddComponent<T>();
	}

	// A fade-in tween that waits to be played (off in the scene).
	static TweenAlpha FadeTween(GameObject go) {
		TweenAlpha tween = go.AddComponent<TweenAlpha>();
		tween.from = 0f;
		tween.duration = 0.5f;
		tween.enabled = false;
		return tween;
	}

	// Tool buttons on the info UI root (the one ScreenshotSetup looks for) and the prefs tests.
	static void BuildDevTools() {
		Transform ui = UIRoot("UI Root (2D) - Info");
		Button("Dump Prefs", ui).AddComponent<ClickDumpPlayerPrefs>().gameObject.AddComponent<UIEvents>();
		Button("Reset Purchases", ui).AddComponent<UnibillerReset>();
		UILabel alpha = UI("Alpha", ui).AddComponent<UILabel>();
		UISprite[] sprites = { UI("Background", ui).AddComponent<UISprite>(), UI("Frame", ui).AddComponent<UISprite>() };
		Button("Alpha Up", ui).AddComponent<ToggleTransparent>().Set("up", true).Set("label", alpha).Set("sprites", sprites);
		Button("Alpha Down", ui).AddComponent<ToggleTransparent>().Set("label", alpha).Set("sprites", sprites);
		Camera glass = Object("Glass Camera").AddComponent<Camera>();
		glass.enabled = false;
		Button("Transparency", ui).AddComponent<TransparencyToggle>().Set("myCamera", new[] { ui.GetComponentInChildren<Camera>() })
			.Set("otherCamera", new[] { glass });
		Button("Screenshot", ui).AddComponent<ScreenshotSetup>();
		Object("Prefs Test").AddComponent<TestPlayerPrefs>();
		Object("Alias Test").AddComponent<TestAliasing>();

		// The cache button, the event-order logger, an emitter with a receiver that subscribes once, the transparency
		// picker (its panels and buttons are its children), objects hidden in builds, a demo-disabled group and the
		// vertex viewer.
		Button("Clear Cache", ui).AddComponent<UIClearCache>();
		Object("Unity Events").AddComponent<UnityEvents>();
		GameObject emitter = Object("Emitter");
		emitter.AddComponent<Reciever>().Set("emitter", emitter.AddComponent<Emitter>()).Set("count", 1);
		GameObject picker = UI("Transparency Picker", ui);
		foreach (string panel in new[] { "Panel 1", "Panel 2", "Panel 3" }) UI(panel, picker.transform).AddComponent<UIPanel>();
		picker.AddComponent<PickTransparency>().Set("backBtn", Button("Back", picker.transform)).Set("forwardBtn", Button("Forward", picker.transform));
		UI("Debug Info", ui).AddComponent<UILabel>().gameObject.AddComponent<HideInProduction>();
		UI("Touch Hint", ui).AddComponent<UILabel>().gameObject.AddComponent<HideOnStandalone>();
		GameObject store = UI("Store", ui);
		Button("Buy", store.transform);
		store.AddComponent<DemoDisable>();
		GameObject model = Object("Model");
		model.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh();
		model.AddComponent<ShowVertices>().Set("pointPrefab", EngineHost.Prefab("Vertex Point").transform).Set("show", true);
	}

	// The unit showcase: a dungeon (its managers and pools) where MobStartup's children name the configs staged on them;
	// the timing logger starts with the dungeon's start button.
	static void BuildShowcase() {
		BuildDungeon("Level 1");
		Object("Timing").AddComponent<TestTiming>().display = true;
		MobStartup showcase = Object("Showcase").AddComponent<MobStartup>()
			.Set("goblinMelee", Mob("Goblin")).Set("dwarfMelee", Minion("Dwarf")).Set("elfRange", Minion("Elf"));
		float x = -6f;
		foreach (string point in new[] { "goblinMelee", "dwarfMelee", "elfRange", "Light" })
			Object(point, showcase.transform).transform.position = new Vector3(x += 3f, 0f, 3f);

		// The staged dwarf (the unit prefab, once) answers the animation keys, logs its spawn, and carries a button for
		// each of its sounds.
		GameObject dwarf = Minion("Dwarf").unitPrefab.gameObject;
		if (dwarf.GetComponent<TestSpawned>() == null) {
			dwarf.AddComponent<AnimStateTester>();
			dwarf.AddComponent<TestSpawned>();
			foreach (FireSoundEffects.SoundType sound in new[] { FireSoundEffects.SoundType.MELEE, FireSoundEffects.SoundType.RANGE, FireSoundEffects.SoundType.DIE })
				Object(sound + " Sound", dwarf.transform).AddComponent<BoxCollider>().gameObject.AddComponent<FireSoundEffects>().Set("target", dwarf).Set("sound", sound);
		}

		// A hero that the movement keys walk, with a follow camera and the distance finder on it; its model's clips step
		// with the up and down keys, and its body's skinned parts are combined into one.
		GameObject hero = Object("Hero");
		hero.transform.position = new Vector3(2f, 0f, -3f);
		hero.AddComponent<CharacterController>();
		hero.AddComponent<MovementScript>();
		Object("Follow Camera").AddComponent<Camera>().gameObject.AddComponent<AttachCamera>().target = hero.transform;
		Object("Distance").AddComponent<FindDistance>().unit = hero.transform;
		GameObject model = Object("Model", hero.transform);
		model.AddComponent<Animation>();
		model.AddComponent<UnitAnimate>().clips = new[] { new AnimationClip { name = "idle" }, new AnimationClip { name = "walk" }, new AnimationClip { name = "attack" } };
		GameObject body = Object("Body", hero.transform);
		Transform[] bones = { Object("Bone", body.transform).transform };
		foreach (string part in new[] { "Head", "Torso", "Legs" }) {
			SkinnedMeshRenderer skin = Object(part, body.transform).AddComponent<SkinnedMeshRenderer>();
			skin.sharedMesh = new Mesh();
			skin.sharedMaterial = new Material(Shader.Find("Diffuse")) { mainTexture = new Texture2D(64, 64) };
			skin.bones = bones;
		}
		body.AddComponent<SkinnedMeshCombiner>();
	}
}
