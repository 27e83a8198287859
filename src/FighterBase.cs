/*
 * Base class for pooled combat units. Awake caches components and subscribes OnKilled to
 * UnitHealth's KilledEvent. OnSpawned resets the unit each time it leaves the pool. OnKilled acts
 * once per life: it disables the collider, notifies listeners and broadcasts UnitKilled. The unit
 * goes back to the pool named by getGroupName, either ten seconds after death or at once through
 * OnFinished. Subclasses supply the group name, the enemy and ignore layers, and extra setup in
 * customInitialize.
 */
using System;
using System.Collections;

using UnityEngine;

using PathologicalGames;

using Pathfinding;

public class FighterBase : MonoBehaviour
{				
	public System.Action KilledEvent;
	
	public string unitName;
	public string prefab;
	public int level;
	
	/// <summary>
	/// True only when the subclass's group name is "mobs"; the base name is empty, so the base
	/// gives false.
	/// </summary>
	public bool IsMob {
		get {
			return getGroupName().Equals("mobs");
		}
	}

    protected SceneManager sceneManager;

    protected FighterConfig config;
    protected UnitHealth unitHealth;
	protected Transform _transform;
    protected BoxCollider _box;
    
    protected bool isAlive = false;
    private bool canRegisteredKilledEvent = true;
    /// <summary>
    /// Seconds a dead unit stays in the scene before it returns to its pool.
    /// </summary>
    private float killedWaitTime = 10f;

	public FighterConfig FighterConfig {
		get {
			return config;
		}
	}

	protected virtual void Awake()
	{
        unitHealth = GetComponent<UnitHealth>();
        // Uses unitHealth, so it must come after the GetComponent call above.
        SetupKilledEvent();
		_transform = transform;
        sceneManager = SceneManager.Instance;
        _box = GetComponent<BoxCollider>();
    }


	protected virtual void OnDestroy()
	{
		// Unsubscribes the handler added in SetupKilledEvent.
		unitHealth.KilledEvent -= OnKilled;
	}

    protected virtual void SetupKilledEvent()
    {
		unitHealth.KilledEvent += OnKilled;
    }

    /// <summary>
    /// Order matters: defaults load first, then the collider and alive flag are restored, and
    /// customInitialize runs last, so subclasses see the reset state.
    /// </summary>
    public void OnSpawned()
	{
		loadDefaults();
        _box.enabled = true;
        isAlive = true;

		customInitialize();
	}

    protected virtual void OnKilled()
    {
        // Ensures death handling runs only once per spawn, even if KilledEvent fires again.
        if (!isAlive) { return; }

        isAlive = false;
        _box.enabled = false;
        StartCoroutine("waitForDeathRemoval");

        if (KilledEvent != null) {
            KilledEvent();
        }
        
		// Tells listeners whether the dead unit was a mob and where it died.
		Messenger<bool, Vector3>.Broadcast("UnitKilled", IsMob, _transform.position);
    }
 
    protected virtual void OnFinished()
    {
        // Returns the unit to its pool at once, without the death delay.
        removeUnit();
    }

    private IEnumerator waitForDeathRemoval()
    {
        yield return new WaitForSeconds( killedWaitTime);
        removeUnit();
    }

    private void removeUnit() 
    {        
        // PoolManager.Pools is looked up by getGroupName(), so a subclass must return the name of
        // an existing pool.
        PoolManager.Pools[getGroupName()].Despawn(gameObject.transform);
    }

	protected virtual void loadDefaults()
	{
		// Uses SendMessage's default options, so Unity logs an error if no component on this
		// object handles OnGroupConfigLoaded.
		SendMessage("OnGroupConfigLoaded", config);
	}
	
	public virtual string getGroupName() 
	{
		return string.Empty;
	}

    protected virtual void customInitialize()
    {
    }

	public virtual LayerMask getEnemyLayer()
	{
		return 0;
	}

    public virtual LayerMask getIgnoreLayer()
    {
        return 0;
    }
}
