/*
 * Stages units from this object's children. Each child whose name matches one of the BaseConfig
 * fields below gets a unit from that config's pool, placed on the child. Mobs join the scene's
 * MobCounter and get a path from here to the gold. Minions are switched to their highest level
 * after half a second. Children whose name matches no field, or whose field holds no config, are
 * skipped.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Reflection;
using PathologicalGames;

public class MobStartup : MonoBehaviour
{
	// Mobs
    [SerializeField] private BaseConfig orcMelee;
    [SerializeField] private BaseConfig orcMage;
    [SerializeField] private BaseConfig goblinMelee;
    [SerializeField] private BaseConfig goblinRange;
    [SerializeField] private BaseConfig humanMage;
    [SerializeField] private BaseConfig humanMelee;
    [SerializeField] private BaseConfig humanRange;
    [SerializeField] private BaseConfig darkElfMage;
    [SerializeField] private BaseConfig darkElfRange;
    [SerializeField] private MinionSpawner minionSpawner;
    // Add
    [SerializeField] private BaseConfig barbarianMelee;
    [SerializeField] private BaseConfig dwarfMelee;
    [SerializeField] private BaseConfig elfMage;
    [SerializeField] private BaseConfig elfRange;
    [SerializeField] private BaseConfig elfMelee;
    [SerializeField] private BaseConfig halflingMelee;
    [SerializeField] private BaseConfig goodHumanMelee;
    [SerializeField] private BaseConfig goodHumanMage;

    private int mobCount;
    private int minionCount;

    private void Start()
    {
        foreach (Transform child in transform)
        {
            var config = GetConfigForChild(child);
            if (config == null) continue;
            
            Transform clone;
            if (config.isMinion) clone = SpawnMinion(config);
            else clone = SpawnMob(config);
            
            // Parenting to the child and zeroing the local position and rotation move the unit
            // from this object's position onto the child's marker, facing the child's way.
            clone.parent = child;
            clone.localPosition = Vector3.zero;
            clone.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Finds a private instance field by the child's name through reflection, so a child named
    /// goblinMelee takes the goblinMelee config. Names must match exactly, case included. A match
    /// on a field that is not a config, such as mobCount, still gives null through the as-cast.
    /// </summary>
    private BaseConfig GetConfigForChild(Transform child)
    {
        var type = typeof(MobStartup);
        var fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
        BaseConfig config = null;
        foreach (var field in fields)
        {
            if (field.Name.Equals(child.name))
            {
                config = field.GetValue(this) as BaseConfig;
                break;
            }
        }
        return config;
    }
	
	private Transform SpawnMob (BaseConfig config)
	{
        Transform prefab = config.unitPrefab;
        Transform clone = PoolManager.Pools[config.groupName].Spawn(prefab, transform.position, Quaternion.identity);
		// Appends a running mob number to the pooled clone's name, so the first mob spawned gets
		// suffix 0.
		clone.name = string.Format("{0} {1}", clone.name, mobCount);
		// The staged mob joins the scene's mob count and seeks the gold from here, its exit.
		MobCounter counter = (MobCounter)FindObjectOfType(typeof(MobCounter));
		counter.AddToCount(1);
		// The path from this object to the gold position reaches OnMobSpawn through the Seeker
		// callback, together with the counter and the start point.
		clone.GetComponent<Seeker>().StartPath(transform.position, SceneManager.Instance.goldPosition, path => clone.GetComponent<MobBase>().OnMobSpawn(counter, transform.position, path));
        mobCount++;
		return clone;
	}
	
	/// <summary>
	/// Minions are spawned from the pool like mobs, but they skip the counter and pathing, and a
	/// coroutine sets their level instead.
	/// </summary>
	private Transform SpawnMinion(BaseConfig config)
    {
	    var prefab = config.unitPrefab;
	    var clone = PoolManager.Pools[config.groupName].Spawn(prefab, transform.position, Quaternion.identity);
		clone.name = string.Format("{0} {1}", clone.name, minionCount);
		StartCoroutine(SetActiveLevel(clone));
		minionCount++;
		return clone;
	}
	
	/// <summary>
	/// After half a second, sets the minion's level to 2 and leaves only the third level prefab
	/// active. levelPrefabs must hold at least three entries.
	/// </summary>
	private IEnumerator SetActiveLevel(Transform minion)
	{
        yield return new WaitForSeconds(0.5f);
        var minionBase = minion.GetComponent<MinionBase>();
        minionBase.level = 2;
        minionBase.levelPrefabs[0].SetActiveRecursively(false);
        minionBase.levelPrefabs[1].SetActiveRecursively(false);
        minionBase.levelPrefabs[2].SetActiveRecursively(true);
	}
}
