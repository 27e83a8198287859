/*
 * Checks the game's audio by counting the "Audio: play" lines in EngineHost.Log and by looking up
 * live AudioObjects, while EngineHost runs simulated frames. Level loads level 1 and broadcasts
 * FadeFinished itself, so a test can click StartPause straight away. The first test follows the
 * music and the snippet loop through starts and through exits from the options panel. The second
 * spawns a Dwarf and an Elf from the minions pool and waits for their combat sounds.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class AudioTests : GameTest {
	/// <summary>
	/// Counts every play of an id logged so far, so later asserts in a test see a running total: 2,
	/// then 3, then 8.
	/// </summary>
	static int Played(string id) { return EngineHost.Log.Count(l => l == "Audio: play " + id); }
	static AudioObject Playing(string id) { return Object.FindObjectsOfType<AudioObject>().FirstOrDefault(a => a.audioID == id); }

	static void Level() {
		LoadLevel1(10);
		Messenger.Broadcast("FadeFinished");
	}

	[Fact]
	public void MusicPlaysSnippetsLoopDuringPlayAndFadeWhenTheLevelIsLeft() {
		Boot();
		AudioObject music = AudioController.GetCurrentMusic();
		Assert.Equal("Full music", music.audioID);
		Level();
		Assert.Null(Playing("Snippets"));

		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.True(Playing("Snippets").IsPlaying());
		float first = Time.time;
		Assert.True(EngineHost.RunUntil(() => Played("Snippets") == 2, 30 * 30));
		Assert.InRange(Time.time - first, 5f, 18f);

		// Leaving the level from the options (paused) fades the playing snippet out; the music plays on.
		AudioObject snippet = Playing("Snippets");
		UICamera.Click(GameObject.Find("Options Button"));
		EngineHost.RunFrames(5);
		UICamera.Click(GameObject.Find(Scenes.OptionsPanel + "/Main Menu"));
		EngineHost.RunFrames(6);
		// Six frames after Main Menu the snippet is fading, neither silent nor at full volume; ten
		// frames later it is gone.
		Assert.InRange(snippet.volume, 0.1f, 0.9f);
		EngineHost.RunFrames(10);
		Assert.Null(Playing("Snippets"));
		Assert.Same(music, AudioController.GetCurrentMusic());
		Assert.True(music.IsPlaying());

		// No more snippets until the next level starts.
		Level();
		EngineHost.RunSeconds(20f);
		// Still 2 after 20 seconds: the loop stopped with the exit, and loading a level does not
		// restart it.
		Assert.Equal(2, Played("Snippets"));
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.Equal(3, Played("Snippets"));
		// Full music played once in the whole test, so level loads and exits never restart it.
		Assert.Equal(1, Played("Full music"));

		// Left at once and started again while the last loop waits: one loop plays on, a snippet at a time.
		UICamera.Click(GameObject.Find("Options Button"));
		EngineHost.RunFrames(5);
		UICamera.Click(GameObject.Find(Scenes.OptionsPanel + "/Main Menu"));
		EngineHost.RunFrames(16);
		Level();
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		float last = Time.time;
		int played = Played("Snippets");
		EngineHost.RunUntil(() => {
			if (Played("Snippets") > played) {
				// Each new snippet comes at least 5 seconds after the one before; two loops left
				// running would break that gap.
				Assert.True(Time.time - last >= 5f);
				last = Time.time;
				played++;
			}
			return played == 8;
		}, 30 * 90);
		Assert.Equal(8, played);

		Messenger<float>.Broadcast(VolumeMapper.GetEvent(VolumeMapper.VolumeType.Effects), 0.3f);
		// The Effects volume event sets only the Sound Effects category; Music stays at 1.
		Assert.Equal(0.3f, AudioController.GetCategoryVolume("Sound Effects"));
		Assert.Equal(1f, AudioController.GetCategoryVolume("Music"));
	}

	[Fact]
	public void UnitsPlayTheirCombatSounds() {
		Boot();
		Level();
		Transform dwarf = PoolManager.Pools["minions"].Spawn(Scenes.Minion("Dwarf").unitPrefab, Scenes.BarracksPosition, Quaternion.identity);
		dwarf.SendMessage("OnWalkIn", new Vector3(4f, 0f, 1f));
		Transform elf = PoolManager.Pools["minions"].Spawn(Scenes.Minion("Elf").unitPrefab, Scenes.BarracksPosition, Quaternion.identity);
		elf.SendMessage("OnWalkIn", new Vector3(6f, 0f, -2f));
		EngineHost.RunFrames(60);
		UICamera.Click(GameObject.Find("Dungeon UI/StartPause"));
		Assert.True(EngineHost.RunUntil(() => Played("Dwarf melee") > 0, 30 * 60));
		float hit = Time.time;
		// A melee swing sounds twice: at once and again 0.75 to 1.75 s later.
		Assert.True(EngineHost.RunUntil(() => Played("Dwarf melee") > 1, 30 * 3));
		// RunUntil stops on the frame after the second play, so the upper bound leaves room past
		// 1.75.
		Assert.InRange(Time.time - hit, 0.75f, 1.8f);
		Assert.True(EngineHost.RunUntil(() => Played("Elf range") > 0, 30 * 30));
		Assert.True(Played("Goblin melee") > 0);
		Assert.Equal(0, Played("Dwarf range"));
	}
}
