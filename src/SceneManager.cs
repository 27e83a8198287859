/*
 * Holds per-level state as a singleton. Gold and mana totals are fed by Messenger deltas, and kill
 * and spawn tallies are kept alongside pause and start flags from TimeHandler events. Each delta
 * is clamped at zero and rebroadcast as GoldValue or ManaValue. The level ends once, through
 * LevelFinished: either when the wave count falls below one after WaveFinished, or when
 * CheckIfLevelFinished finds the gold taken and none left. The level counts as won if gold
 * remains.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {
	#region public fields
	public Vector3 goldPosition;
	public float manaFactor = 1.0f;
  public float healCostFactor = 15.0f;
  public float initialCameraDistance = 70;
  public float goldCarryFactor = 1.0f;
	#endregion
	#region public properties
	public static SceneManager Instance { get; private set; }
	public LevelDifficulty SceneDifficulty { get; private set; }
	
	public bool GoldTaken {get; set; }

	public int GoldAmount {
		get {
			return goldAmount;
		}
	}

  public float GoldPercentRemaining {
    get { 
      // Compares current gold with the snapshot from OnGameStart, so 30 of 120 gives 0.25. Before
      // game start the divisor is 0, giving NaN for zero gold or Infinity otherwise.
      return(float)goldAmount / (float)originalGoldAmount; 
    }
  }
	
	public int ManaAmount {
		get {
			return manaAmount;
		}
	}

	public int MobsKilled { get; private set; }
	public int MinionsKilled { get; private set; }
	public int [,] MinionsSpawnedCount { get; private set; }
	
	public bool GameStarted { get; private set; }

	public bool GamePaused { get; private set; }
	
	#endregion

	#region private fields
	
	private GameObject cameraController;
	[SerializeField]
	private int goldAmount;
	[SerializeField]
	private int manaAmount;
	private Vector3 cameraInitialPosition;
  public Vector3 barracksPosition;
  private int originalGoldAmount;
  private int waveCount;
  private bool levelFinished;
	#endregion
	#region Unity methods
	void Awake () {
		// Assigned unconditionally, so the most recent Awake wins.
		Instance = this;
		
		// Clears any serialized starting amounts; gold and mana arrive only through the change
		// messages.
		goldAmount = 0;
		manaAmount = 0;
		// initialize the array based on number of minion types
		int classCount = System.Enum.GetNames(typeof(UnitClass)).Length;
		int raceCount = System.Enum.GetNames(typeof(UnitRace)).Length;
		// Indexed by casting UnitClass and UnitRace in OnMinionSpawned, so the enum values must
		// run from 0 to count minus one.
		MinionsSpawnedCount = new int[classCount, raceCount];
	}
	
	void Start () {
		// get our camera controller so we can tween the camera as the game progresses
		cameraController = GameObject.FindGameObjectWithTag("CameraController");
		
		if (cameraController == null) {
			throw new System.Exception("Must have a CameraController with tag CameraController in scene");
		}
		
		cameraInitialPosition = cameraController.transform.position;
	}
	
	void OnEnable() {
		TimeHandler.OnGamePause += OnGamePause;
		TimeHandler.OnGameResume += OnGameResume;   
		TimeHandler.OnGameStart += OnGameStart;

		Messenger<int>.AddListener("GoldChanged", OnGoldChanged);
		Messenger<int>.AddListener("ManaChanged", OnManaChanged);
    Messenger.AddListener("WaveFinished", OnWaveFinished);
		Messenger<bool, Vector3>.AddListener("UnitKilled", OnUnitKilled);
		Messenger<BaseConfig, Vector3>.AddListener("MinionSpawned", OnMinionSpawned);
	}
	

	void OnDisable() {
		TimeHandler.OnGamePause -= OnGamePause;
		TimeHandler.OnGameResume -= OnGameResume;		
		TimeHandler.OnGameStart -= OnGameStart;
		Messenger<int>.RemoveListener("GoldChanged", OnGoldChanged);
		Messenger<int>.RemoveListener("ManaChanged", OnManaChanged);
    Messenger.RemoveListener("WaveFinished", OnWaveFinished);
		Messenger<bool, Vector3>.RemoveListener("UnitKilled", OnUnitKilled);
		Messenger<BaseConfig, Vector3>.RemoveListener("MinionSpawned", OnMinionSpawned);
	}
	#endregion
	#region event callbacks
	void OnUnitKilled(bool isMob, Vector3 position) {	
		if (isMob) {
			MobsKilled++;
		} else {
			MinionsKilled++;
		}
	}
	void OnMinionSpawned(BaseConfig config, Vector3 position) {
    MinionsSpawnedCount[(int)config.unitClass, (int)config.unitRace] ++;
	}

	void OnGamePause() {
		GamePaused = true;
	}

	void OnGameResume() {
		GamePaused = false;
	}

	void OnGameStart() {
		GameStarted = true;
		// Gold at start becomes the 100% baseline for GoldPercentRemaining.
		originalGoldAmount = goldAmount;
	}
		
	void OnGoldChanged(int amount) {
		goldAmount += amount;

		// Gold 5 with a change of -8 ends at 0, not -3.
		if (goldAmount < 0) {
			goldAmount = 0;
		}

		Messenger<int>.Broadcast("GoldValue", goldAmount);
	}

	void OnManaChanged(int amount) {
		manaAmount += amount;

		if (manaAmount < 0) {
			manaAmount = 0;
		}
		
		Messenger<int>.Broadcast("ManaValue", manaAmount);
	}
  #endregion
	#region public methods
  /// <summary>
  /// Each wave must be counted here before it finishes. Two counted waves reach 0 and end the level
  /// on the second WaveFinished. A WaveFinished with nothing counted drops to -1 and ends it at
  /// once.
  /// </summary>
  public void AddWaveCount() {
    waveCount ++;
  }
  
  void OnWaveFinished() {
    waveCount --;
    if (waveCount < 1) {
      LevelFinished();  
    } 
  }


  void LevelFinished () {
    // The last mob out can end the level twice (no gold left, and the wave done): end it once.
    if (levelFinished) return;
    levelFinished = true;
    Messenger.Broadcast("LevelFinished");
    // Winning passes the level name and the remaining gold. Zero gold is a loss.
    if (goldAmount > 0) {
      Messenger<string, int>.Broadcast("LevelWon", GameManager.Instance.LevelName, goldAmount);
    } else {
      Messenger<string>.Broadcast("LevelLost", GameManager.Instance.LevelName);
    }
  }

  public void CheckIfLevelFinished() {
    // GoldTaken is set from outside; before that, running out of gold alone does not end the
    // level.
    if (GoldTaken && goldAmount < 1) {
      LevelFinished();
    }
  }
	#endregion
}
