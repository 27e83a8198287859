/*
 * Tracks, per store id, whether a level is playable and which level objects use that id. Start
 * sends CallRegisterLevel down the hierarchy with this component as argument; RegisterLevel fills
 * both dictionaries and IsPlayable reads the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelAvailability : MonoBehaviour {
    Dictionary<string, bool> ids;
    Dictionary<string, List<GameObject>> levels;
    int cntStoreIdReceived;
    
    // Use this for initialization
    void Start() {
        this.ids = new Dictionary<string, bool>();
        this.levels = new Dictionary<string, List<GameObject>>();

        this.BroadcastMessage("CallRegisterLevel", this);
    }

    public void RegisterLevel(string storeId, GameObject levelGO) {
        this.cntStoreIdReceived++;

        // The store is queried only on an id's first registration; the level counts as playable
        // when CheckStoreItemAvailable returns false.
        if (!this.ids.ContainsKey(storeId)) {
            bool dlc = StoreManager.Instance.CheckStoreItemAvailable(storeId);
            this.ids.Add(storeId, !dlc);
        }

        List<GameObject> list;
        if (!this.levels.TryGetValue(storeId, out list)) {
            list = new List<GameObject>();
            this.levels.Add(storeId, list);
        }

        list.Add(levelGO);
    }

    public bool IsPlayable(string storeId) {
        bool value;
        if (this.ids.TryGetValue(storeId, out value))
            return value;

        // An id never registered logs an error and counts as unplayable.
        Debug.LogError(storeId + " has not been registered as a level");
        return false;
    }
}
