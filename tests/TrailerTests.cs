using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

// The trailer scene plays its script through its triggers and listeners.
public class TrailerTests : GameTest {
	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static bool Playing(string unit, string clip) { return GameObject.Find(unit).GetComponentInChildren<Animation>().IsPlaying(clip); }
	static float Alpha(string label) { return Get<UIWidget>("Trailer UI/" + label).alpha; }

	[Fact]
	public void TheTrailerPlaysItsScriptFromTheChargeToTheEndCard() {
		Application.LoadLevel(Scenes.TrailerScene);
		EngineHost.Frame();
		Transform knight = GameObject.Find("Knight").transform, orc = GameObject.Find("Orc").transform;
		CameraPathBezierAnimator path1 = Get<CameraPathBezierAnimator>("Camera Path 1"), path2 = Get<CameraPathBezierAnimator>("Camera Path 2");
		EngineHost.RunSeconds(0.3f);
		Assert.False(path1.isPlaying);
		Assert.True(Playing("Orc", "attack"));

		// The knight stands in the start trigger: its "Charge" sets the knight and the archer walking; the camera and music follow.
		Assert.True(EngineHost.RunUntil(() => Playing("Knight", "walk"), 60));
		EngineHost.RunSeconds(1f);
		Assert.True(path1.isPlaying);
		Assert.True(Get<AudioSource>("Director").isPlaying);
		Assert.True(EngineHost.RunUntil(() => knight.position.x > 3.5f, 60));
		Assert.Equal("The knights charge", Get<UILabel>("Trailer UI/Label TL").text);
		Assert.True(EngineHost.RunUntil(() => Playing("Knight", "attack"), 60));
		Assert.True(knight.position.x > 5.7f && knight.position.x < 6.3f);

		// The archer shoots from its path's end; the bolt flies into the orc and goes back to the pool.
		SpawnPool effects = PoolManager.Pools["effects"];
		Assert.True(EngineHost.RunUntil(() => effects.Count == 1, 90));
		Assert.True(Playing("Archer", "shoot"));
		Transform bolt = effects.Single();
		Assert.True(EngineHost.RunUntil(() => effects.Count == 0, 30));
		Assert.False(bolt.gameObject.activeSelf);
		Assert.True(Vector3.Distance(bolt.position, orc.position) < 1.5f);

		// After the volley the knight kills the orc and walks on, past the trigger of the second camera path.
		Assert.True(EngineHost.RunUntil(() => Playing("Orc", "die"), 90));
		Assert.True(Playing("Knight", "walk"));
		Assert.True(EngineHost.RunUntil(() => path2.isPlaying, 90));

		// The orc's fall sends the dwarf past the showcase (its next banner, a smoke) and its label, into the end trigger.
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("Effect Trigger") == null, 150));
		Transform showcase = GameObject.Find("Showcase").transform;
		Assert.False(showcase.Find("Banner 1").gameObject.activeSelf);
		Assert.True(showcase.Find("Banner 2").gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("Smoke(Clone)"));
		Assert.True(EngineHost.RunUntil(() => Get<UILabel>("Trailer UI/Label BR").text == "The dwarves hold", 90));
		EngineHost.RunSeconds(1f);
		Assert.Equal(1f, Alpha("Label BR"));
		Assert.Equal(0f, Alpha("Label TL"));
		Assert.Equal(0f, Alpha("End Card/Logo"));
		// On its way the dwarf passed the music trigger: the director's music fades out over 2 s, then the camera.
		AudioSource music = Get<AudioSource>("Director");
		Camera camera = Camera.main;
		Assert.True(EngineHost.RunUntil(() => music.volume < 1f, 90));
		EngineHost.RunSeconds(1f);
		Assert.InRange(music.volume, 0.4f, 0.6f);
		Assert.True(EngineHost.RunUntil(() => Alpha("End Card/Logo") == 1f && Alpha("End Card/Title") == 1f, 150));
		Assert.True(GameObject.Find("Dwarf").transform.position.x > 14.5f);
		Assert.True(EngineHost.RunUntil(() => music.volume == 0f && !camera.enabled, 150));
		Assert.Equal(1f, CameraFade.Instance.fadeColor.a);
		// The orc lies as it fell: its death clip holds its last frame.
		Assert.True(Playing("Orc", "die"));

		// Played again, the trailer's messages reach its own units only, none of the last run's.
		int from = EngineHost.Log.Count;
		Application.LoadLevel(Scenes.TrailerScene);
		EngineHost.RunSeconds(3f);
		Assert.True(Playing("Knight", "walk"));
		Assert.DoesNotContain(EngineHost.Log.Skip(from), l => l.StartsWith("Error"));
	}

	// The main trailer's parts wait for the fade that the selection's cross fade ends with.
	[Fact]
	public void TheFadeStartsTheCameraAndHalvesTheTime() {
		Application.LoadLevel(Scenes.TrailerScene);
		EngineHost.RunFrames(2);
		Assert.False(Get<CameraPathBezierAnimator>("Camera Path 1").isPlaying);
		Messenger.Broadcast("FadeFinished");
		Assert.True(Get<CameraPathBezierAnimator>("Camera Path 1").isPlaying);
		Assert.Equal(0.5f, Time.timeScale);
	}
}
