/*
 * A game-wide singleton that counts launches, pushes saved volume levels to listeners, starts
 * scene loads and records each level's progress in AISPlayerPrefs. Awake keeps the first instance
 * and destroys later copies. The instance that survives subscribes to the win message and the
 * win/loss-finished message, and reads the level metadata. The current level name is state they
 * share: LoadLevelSelected sets it, OnLevelWasLoaded marks it STARTED, OnLevelWon marks it
 * FINISHED, and WonLossMessageFinished resets it to the main scene and loads again. Prefs are
 * written out on quit and on pause.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public bool IsFirstRunOnDevice { get; private set; }
	public bool StartWithDungeonsDisplayed { get; private set; }
	public bool HaveLoadedCommonAssetBundle { get; set; }
	public GameLevelsMetaData LevelsMetaData { get; private set; }
	public static GameManager Instance { get; private set; }
	[SerializeField]
	bool persistent;
	[SerializeField]
	string inGameLoadingSceneName;
	public enum LevelStatus {
		NONE,
		STARTED,
		FINISHED
	}	

	public bool ShouldShowTips {
		get {
            if (AISPlayerPrefs.HasKey("ShowTips")) {
                return AISPlayerPrefs.GetBool("ShowTips");
            } else {
                return true;
            }
		}
	}
	public bool IsTutorialLevel {
		get {
			return _levelName == "Tutorial";
		}}

	string _levelName = "Main Scene";
	public string LevelName {
		get {
			return _levelName;
		} set {
			_levelName = value;
		}
	}

	public string LevelTitle { get; set; }

	bool isDestroyingDuplicate = false;
	void Awake () {
		// A later copy sets isDestroyingDuplicate so its OnDestroy skips removing listeners it
		// never added. The early return also keeps it away from Instance, the run count and the
		// metadata read.
		if(Instance != null && Instance != this) {
			isDestroyingDuplicate = true;
			Destroy(this.gameObject);
			return;
		} else {
			StartWithDungeonsDisplayed = false;
			AISPlayerPrefs.SetNewCryptoKey("YOUR_CRYPTO_KEY");
			Instance = this;
			SetRunCount();
			if (persistent) {
				DontDestroyOnLoad(gameObject);
			}
			Messenger.AddListener("WonLossMessageFinished", WonLossMessageFinished);
			Messenger<string, int>.AddListener("LevelWon", OnLevelWon);
		}

		LevelsMetaData = Utils.ReadGameLevelDataFromAsset();
	}

	void Start() {
		// This runs in Start so the broadcasts come after the Awake calls of objects loaded with
		// the same scene, where listeners can subscribe.
		SetVolumeLevels();
	}

	void SetVolumeLevels() {
		VolumeMapper.VolumeType[] values = (VolumeMapper.VolumeType[]) System.Enum.GetValues(typeof(VolumeMapper.VolumeType));
		for (var i=0; i<values.Length; i++) {
			string key = VolumeMapper.GetPlayerPrefsKey(values[i]);
			string eventName = VolumeMapper.GetEvent(values[i]);
            // Volumes are stored as whole percentages with a default of 100. A stored 75 is
            // broadcast as 0.75, and a missing key as 1.0.
            float volume = AISPlayerPrefs.GetInt(key, 100) / 100f;
			Messenger<float>.Broadcast(eventName, volume);
		}
	}

	void SetRunCount() {
        // The first-run flag comes from the key being absent, and the key is written at once. It
        // is therefore true only on the launch that creates the key.
        IsFirstRunOnDevice = !AISPlayerPrefs.HasKey("firstrun");
		if (IsFirstRunOnDevice) {
            AISPlayerPrefs.SetInt("firstrun", 1);
		} 
        int runCount = AISPlayerPrefs.GetInt("times_run");
        AISPlayerPrefs.SetInt("times_run", ++runCount);
	}

	void OnDestroy() {
		if(!isDestroyingDuplicate) {
			Messenger.RemoveListener("WonLossMessageFinished", WonLossMessageFinished);
			Messenger<string, int>.RemoveListener("LevelWon", OnLevelWon);
		}
	}

	public void LoadLevelSelected(string level) {
		_levelName = level;
		StartLoading();
	}

	public void ReplayCurrentLevel() {
		StartLoading();
	}

	void StartLoading() {
		// Awake sets this to false, and it becomes true from the first load request onward.
		StartWithDungeonsDisplayed = true;
		StartCoroutine(LoadLevel(_levelName));
	}

	IEnumerator LoadLevel(string _levelName) {
		AsyncOperation async = Application.LoadLevelAsync(inGameLoadingSceneName);
		while (!async.isDone) {
			yield return null;
		}
	}

	// Called on every level load
	private LevelStatus levelStatus;
	void OnLevelWasLoaded(int level) {
		levelStatus = (LevelStatus) AISPlayerPrefs.GetInt(_levelName);	// returns 0 if not exists
		
		// Only NONE is promoted to STARTED, so a level that is already FINISHED keeps that status
		// when it is loaded again.
		if (levelStatus == LevelStatus.NONE) {
			AISPlayerPrefs.SetInt(_levelName, (int)GameManager.LevelStatus.STARTED);
		}
	}

	void WonLossMessageFinished() {
		_levelName = "Main Scene";
		StartLoading();
	}
	void OnLevelWon(string levelName, int endingGold ) {
		AISPlayerPrefs.SetInt(_levelName, (int)GameManager.LevelStatus.FINISHED);
	}

	// Returns completion status for the specified level
	public LevelStatus GetLevelCompletionStatus(string theLevelName) {
		return (LevelStatus) AISPlayerPrefs.GetInt(theLevelName);
	}

	void OnApplicationQuit() {
		AISPlayerPrefs.Save();
	}

	/// <summary>
	/// Saving on pause as well as on quit keeps the prefs when the app is suspended and never gets
	/// a quit callback.
	/// </summary>
	void OnApplicationPause(bool isPaused) {
		if(isPaused) {
			AISPlayerPrefs.Save();
		}
	}
}
