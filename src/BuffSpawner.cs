/*
 * While enabled, listens for the DeployBuff message and spawns the config's teleport prefab from
 * the "effects" pool. The prefab appears at the message's object, raised by teleportYOffset.
 */
using UnityEngine;

using PathologicalGames;

public class BuffSpawner : MonoBehaviour
{
    private Transform _transform;

    void Awake()
    {
        _transform = transform;
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled spawner receives no DeployBuff
        // messages.
        Messenger<MenuArgs>.AddListener("DeployBuff", onDeployBuff);
    }

    void OnDisable()
    {
        Messenger<MenuArgs>.RemoveListener("DeployBuff", onDeployBuff);
    }

    private void onDeployBuff(MenuArgs args)
    {
        Transform prefab = args.config.teleportPrefab;
        Vector3 pos = args.gameObject.transform.position;
        pos.y += args.config.teleportYOffset;

        PoolManager.Pools["effects"].Spawn(prefab, pos, Quaternion.identity);
    }
}
