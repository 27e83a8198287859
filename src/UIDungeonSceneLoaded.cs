/*
 * On Start, announces the dungeon scene without requiring a listener and turns off pathfinding
 * logging. On destroy, it clears lightmaps and unloads unused assets.
 */
using UnityEngine;

public class UIDungeonSceneLoaded : MonoBehaviour {
	private void Start() {
    	Messenger.Broadcast("DungeonSceneLoaded", MessengerMode.DONT_REQUIRE_LISTENER);
 		AstarPath.active.logPathResults = PathLog.None;
 	}
	
	private void OnDestroy() {
		LightmapSettings.lightmaps = new LightmapData[0];
		Resources.UnloadUnusedAssets();
	}
}
