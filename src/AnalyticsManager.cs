/*
 * Turns game, level, unit and store messages into GA design and error events. It registers every
 * listener in Awake and removes the same set in OnDestroy. Because the object survives scene
 * loads, events keep being recorded across levels. Tutorial levels report fixed "Tutorial" event
 * names. Other levels look up their dungeon set and title and post both a per-level event and a
 * per-set event.
 */
using GA;
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
    /// <summary>
    /// Error events cast this enum to GA_Error.SeverityType by numeric value. The member order must
    /// therefore match that type's order.
    /// </summary>
    public enum Severity
    {
        critical, error, warning, info, debug
    }
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        Messenger<string, int>.AddListener("LevelWon", OnLevelWon);
        Messenger<string>.AddListener("LevelLost", OnLevelLost);
        Messenger.AddListener("QuitLevel", OnQuitLevel);
        Messenger.AddListener("OnGameStart", OnGameStart);
        Messenger<bool, Vector3>.AddListener("UnitKilled", OnUnitKilled);
        Messenger<BaseConfig, Vector3>.AddListener("MinionSpawned", OnMinionSpawned);
        Messenger.AddListener("LevelFinished", OnLevelFinished);
        Messenger<BaseConfig[]>.AddListener("AssignSelections", OnAssignSelections);
        Messenger<BaseConfig, int>.AddListener("UpgradeMinion", OnUpgradeMinion);
        Messenger<PurchasableItem>.AddListener("StoreItemPurchased", OnStoreItemPurchased);
        Messenger<PurchasableItem>.AddListener("StoreItemCancelled", OnStoreItemCancelled);
        Messenger<PurchasableItem>.AddListener("StoreItemFailed", OnStoreItemFailed);

        Messenger<Severity, string>.AddListener("ErrorEvent", OnErrorEvent);
    }

    void OnDestroy()
    {
        Messenger<string, int>.RemoveListener("LevelWon", OnLevelWon);
        Messenger<string>.RemoveListener("LevelLost", OnLevelLost);
        Messenger.RemoveListener("QuitLevel", OnQuitLevel);
        Messenger.RemoveListener("OnGameStart", OnGameStart);
        Messenger<bool, Vector3>.RemoveListener("UnitKilled", OnUnitKilled);
        Messenger<BaseConfig, Vector3>.RemoveListener("MinionSpawned", OnMinionSpawned);
        Messenger.RemoveListener("LevelFinished", OnLevelFinished);
        Messenger<BaseConfig[]>.RemoveListener("AssignSelections", OnAssignSelections);
        Messenger<BaseConfig, int>.RemoveListener("UpgradeMinion", OnUpgradeMinion);
        Messenger<PurchasableItem>.RemoveListener("StoreItemPurchased", OnStoreItemPurchased);
        Messenger<PurchasableItem>.RemoveListener("StoreItemCancelled", OnStoreItemCancelled);
        Messenger<PurchasableItem>.RemoveListener("StoreItemFailed", OnStoreItemFailed);

        Messenger<Severity, string>.RemoveListener("ErrorEvent", OnErrorEvent);
    }
    
    void OnErrorEvent(Severity severity, string message)
    {
        GA.API.Error.NewEvent((global::GA_Error.SeverityType) severity, message);
    }

    void OnStoreItemPurchased(PurchasableItem item)
    {
        API.Design.NewEvent (string.Format ("store:item:{0}:purchase", item.name));
    }
    
    void OnStoreItemCancelled(PurchasableItem item)
    {
        API.Design.NewEvent (string.Format ("store:item:{0}:cancel", item.name));
    }
    
    void OnStoreItemFailed(PurchasableItem item)
    {
        API.Design.NewEvent (string.Format ("store:item:{0}:fail", item.name));
    }

    void OnUpgradeMinion(BaseConfig config, int level)
    {
        // The same upgrade is posted twice with class and race swapped. Level 2 gives both
        // "minions:upgraded:2:<class>:<race>" and "minions:upgraded:2:<race>:<class>", so the data
        // can be grouped from either side.
        API.Design.NewEvent (string.Format ("minions:upgraded:{0}:{1}:{2}", level, config.unitClass.ToString (), config.unitRace.ToString ()));
        API.Design.NewEvent (string.Format ("minions:upgraded:{0}:{2}:{1}", level, config.unitClass.ToString (), config.unitRace.ToString ()));
    }

    void OnLevelWon(string levelName, int gold)
    {
		// Tutorial levels skip the level-metadata lookup and post one fixed event carrying the
		// ending gold.
		if(GameManager.Instance.IsTutorialLevel)
		{
			API.Design.NewEvent("levels:Tutorial:completed:won:ending_gold", gold);
			return;
		}
        LevelData level = GameManager.Instance.LevelsMetaData.GetLevelData(levelName);
       
        // The gold value is attached only to the per-level event. The per-set event carries no
        // value.
        API.Design.NewEvent (string.Format ("levels:{0}:{1}:completed:won:ending_gold", level.dungeonSet, level.title), gold);
        API.Design.NewEvent (string.Format ("levels:{0}:completed:won", level.dungeonSet));
    }

    void OnLevelLost(string levelName)
    {
		if(GameManager.Instance.IsTutorialLevel)
		{
			API.Design.NewEvent("levels:Tutorial:completed:lost");
			return;
		}
		
        LevelData level = GameManager.Instance.LevelsMetaData.GetLevelData(levelName);
		
		API.Design.NewEvent (string.Format ("levels:{0}:{1}:completed:lost", level.dungeonSet, level.title));
		API.Design.NewEvent (string.Format ("levels:{0}:completed:lost", level.dungeonSet));
    }

    void OnQuitLevel()
    {
		if(GameManager.Instance.IsTutorialLevel)
		{
			API.Design.NewEvent("levels:Tutorial:quit");
			return;
		}
		
        // Quit and start events get no level name, so they read the current level from
        // GameManager.
        LevelData level = GameManager.Instance.LevelsMetaData.GetLevelData(GameManager.Instance.LevelName);
		
        API.Design.NewEvent (string.Format ("levels:{0}:{1}:quit", level.dungeonSet, level.title));
        API.Design.NewEvent (string.Format ("levels:{0}:quit", level.dungeonSet));
    }

    void OnGameStart()
    {
		if(GameManager.Instance.IsTutorialLevel)
		{
            API.Design.NewEvent("levels:Tutorial:started");
			return;
		}
		
        LevelData level = GameManager.Instance.LevelsMetaData.GetLevelData(GameManager.Instance.LevelName);
		
		
        API.Design.NewEvent (string.Format ("levels:{0}:{1}:started", level.dungeonSet, level.title));
        API.Design.NewEvent (string.Format ("levels:{0}:started", level.dungeonSet));
    }

    void OnUnitKilled(bool isMob, Vector3 position)
    {
        // This builds "kills:mobs" or "kills:minions" and posts it with a count of 1 at the
        // position where the unit died.
        string message = "kills:";
        if (isMob) {
            message += "mobs";
        } else {
            message += "minions";
        }
        API.Design.NewEvent (message, 1, position);
    }

    void OnMinionSpawned(BaseConfig config, Vector3 position)
    {
        API.Design.NewEvent ("minions:spawned:" + config.unitClass.ToString (), 1, position);
    }

    void OnLevelFinished()
    {
        // The loop casts indices to the enums. It assumes UnitClass and UnitRace values run 0..n-1
        // without gaps, and that MinionsSpawnedCount is at least classCount by raceCount.
        int classCount = System.Enum.GetNames (typeof(UnitClass)).Length;
        int raceCount = System.Enum.GetNames (typeof(UnitRace)).Length;

        for (int c = 0; c < classCount; c++) {
            for (int r = 0; r < raceCount; r++) {
                string className = ((UnitClass)c).ToString ();
                string raceName = ((UnitRace)r).ToString ();

                int value = SceneManager.Instance.MinionsSpawnedCount [c, r];
                API.Design.NewEvent (string.Format ("minions:used:{0}:{1}", className, raceName), value);
                // Each class and race pair is posted in both orders, as with upgrades, even when
                // the count is zero.
                API.Design.NewEvent (string.Format ("minions:used:{1}:{0}", className, raceName), value);
            }
        }
    }

    void OnAssignSelections(BaseConfig[] configs)
    {
        for (int i = 0; i < configs.Length; i++) {
            BaseConfig config = configs [i];
            // Empty selection slots are skipped. Each filled slot posts a count of 1 in both name
            // orders.
            if (config != null) {
                API.Design.NewEvent (string.Format ("minions:selection:{0}:{1}", config.unitClass.ToString (), config.unitRace.ToString ()), 1);
                API.Design.NewEvent (string.Format ("minions:selection:{1}:{0}", config.unitClass.ToString (), config.unitRace.ToString ()), 1);
            }
        }
    }

    
}
