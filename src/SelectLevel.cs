/*
 * Holds a level button's level name, title and store item id. On click it either broadcasts
 * "LevelSelected" for the level or starts a store purchase for it. Awake fills blank fields: the
 * object name is used for a blank level name, and a blank title is loaded, together with the store
 * id, from the game manager's level metadata.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SelectLevel : MonoBehaviour {
	
	[SerializeField] private string levelName;
    [SerializeField] private UILabel titleLabel;
	[SerializeField] private string levelTitle;
	private ObscuredString storeItemId;
	
	private LevelAvailability laParent;
	
	public ObscuredString StoreItemId {
		get { return storeItemId; }
	}
	public string LevelName {
		get { return levelName; }
	}
	
	private void Awake() {
		if(levelName.Trim().Length == 0) {
			levelName = gameObject.name;
		}

        // The tutorial takes its name as its title, so the metadata lookup below is skipped and
        // storeItemId stays unset.
        if (levelName == "Tutorial")
        {
            levelTitle = levelName;
        }

		// Only a blank title triggers the lookup, so a title set in the inspector also leaves
		// storeItemId unset.
		if(levelTitle.Trim().Length == 0) {
			var levelsData = GameManager.Instance.LevelsMetaData;
            var levelData = levelsData.GetLevelData(levelName);
            levelTitle = levelData.title;
            storeItemId = levelData.storeItemId;
		}
	}

    private void Start()
    {
        titleLabel.text = levelTitle;
    }

	private void OnClick() {
		// An id equal to LevelLookup.baseCheck plays at once. Any other id plays only if
		// LevelLookup reports the level playable; otherwise a purchase of that store item starts.
		if(storeItemId == LevelLookup.baseCheck) {
			SelectToPlay();
		} else {
			if(LevelLookup.IsLevelPlayable(levelName)) {
				SelectToPlay();
			} else {
				StoreManager.Instance.Purchase(storeItemId.ToString());
			}
		}
	}

	private void SelectToPlay() {
		Messenger<string>.Broadcast("LevelSelected", levelName);
		GameManager.Instance.LevelTitle = levelTitle;
	}

	/// <summary>
	/// Keeps the caller as laParent and registers this button under its store id, unless the id
	/// equals LevelLookup.baseCheck.
	/// </summary>
	private void CallRegisterLevel(LevelAvailability register) {
		laParent = register;
		if(storeItemId != LevelLookup.baseCheck) {
			register.RegisterLevel(storeItemId.ToString(), gameObject);
		}
	}
}
