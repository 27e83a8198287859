using UnityEngine;
using PathologicalGames;

/// <summary>
/// Answers the dial's deploy messages: a minion comes from its pool at the barracks and walks in to
/// the tapped point; an item is put down at the tapped point. Also shows the teleport marker where
/// the dial was opened, until the popup menu hides it.
/// </summary>
public class MinionSpawner : MonoBehaviour {
	[SerializeField]
	private Transform teleportMarker;

	private int minionCount;

	void OnEnable() {
		Messenger<MenuArgs>.AddListener("DeployMinion", OnDeployMinion);
		Messenger<MenuArgs>.AddListener("DeployItem", OnDeployItem);
		Messenger<Vector3>.AddListener("ShowTeleport", OnShowTeleport);
		Messenger.AddListener("HideTeleport", OnHideTeleport);
	}

	void OnDisable() {
		Messenger<MenuArgs>.RemoveListener("DeployMinion", OnDeployMinion);
		Messenger<MenuArgs>.RemoveListener("DeployItem", OnDeployItem);
		Messenger<Vector3>.RemoveListener("ShowTeleport", OnShowTeleport);
		Messenger.RemoveListener("HideTeleport", OnHideTeleport);
	}

	/// <summary>
	/// MenuArgs.worldPosition holds the world point of the ground tap. The gold and mana were
	/// already charged by the dial item.
	/// </summary>
	void OnDeployMinion(MenuArgs args) {
		BaseConfig config = args.config;
		Vector3 target = args.worldPosition;

		Transform minion = PoolManager.Pools[config.groupName].Spawn(config.unitPrefab, SceneManager.Instance.barracksPosition, Quaternion.identity);
		// Named after the unit, as the tutorial finds minions by name.
		minion.name = string.Format("{0} {1}", config.unitName, minionCount);
		minionCount++;

		minion.SendMessage("OnWalkIn", target);
		Messenger<BaseConfig, Vector3>.Broadcast("MinionSpawned", config, target);
	}

	void OnDeployItem(MenuArgs args) {
		BaseConfig config = args.config;
		PoolManager.Pools[config.groupName].Spawn(config.unitPrefab, args.worldPosition, Quaternion.identity);
	}

	void OnShowTeleport(Vector3 position) {
		teleportMarker.position = position;
		teleportMarker.gameObject.SetActive(true);
	}

	void OnHideTeleport() {
		teleportMarker.gameObject.SetActive(false);
	}
}
