/*
 * Boots the main scene and checks what start-up leaves behind: a counted first run, the stored
 * music volume broadcast to listeners, the level difficulty, the singletons and a store that
 * cannot make purchases. It then lets the staged start-up finish and reloads the scene to check
 * that the singletons and run count survive unchanged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : GameTest {
	[Fact]
	public void MainSceneBootsThroughTheGamesSingletons() {
		// Stored before Boot so start-up reads it; the stored 40 reaches the listener as 0.4.
		AISPlayerPrefs.SetInt(VolumeMapper.GetPlayerPrefsKey(VolumeMapper.VolumeType.Music), 40);
		// -1 lies outside the expected value, so the assertion fails if the event never fires.
		float music = -1;
		Messenger<float>.AddListener(VolumeMapper.GetEvent(VolumeMapper.VolumeType.Music), v => music = v);
		Boot();

		Assert.Equal("Main Scene", Application.loadedLevelName);
		Assert.Equal(1, AISPlayerPrefs.GetInt("times_run"));
		Assert.True(GameManager.Instance.IsFirstRunOnDevice);
		Assert.Equal(0.4f, music, 3);
		Assert.Equal(LevelDifficulty.Easy, GameManager.Instance.LevelsMetaData.GetDifficulty("Level 1"));
		Assert.True(SingletonMonoBehaviour<OptionWindow>.DoesInstanceExist());
		Assert.True(SingletonMonoBehaviour<AudioController>.DoesInstanceExist());
		Assert.NotNull(StoreManager.Instance);
		Assert.False(StoreManager.Instance.CanMakePurchases);

		// The staged start-up turns the menu on, and an object that registers while it waits in its turn; the manager
		// removes itself.
		GameObject late = new GameObject("Late");
		late.AddComponent<StartupListener>();
		late.SetActive(false);
		GameObject.Find("StartupManager").GetComponent<StartupManager>().AddGameObject(late);
		// One second lets the staged start-up work through its queue before the checks.
		EngineHost.RunSeconds(1f);
		Assert.True(GameObject.Find("Menu").activeSelf);
		Assert.True(late.activeSelf);
		Assert.Null(GameObject.Find("StartupManager"));

		// Loading the main scene again keeps one of each singleton and counts no second run.
		GameManager first = GameManager.Instance;
		Application.LoadLevel(Scenes.MainScene);
		EngineHost.RunFrames(3);
		Assert.Same(first, GameManager.Instance);
		Assert.Single(Object.FindObjectsOfType(typeof(GameManager)));
		Assert.Single(Object.FindObjectsOfType(typeof(OptionWindow)));
		Assert.Single(Object.FindObjectsOfType(typeof(AudioController)));
		Assert.Single(Object.FindObjectsOfType(typeof(AnalyticsManager)));
		Assert.Single(Object.FindObjectsOfType(typeof(ResolutionSwitchController)));
		Assert.Equal(1, AISPlayerPrefs.GetInt("times_run"));
	}
}
