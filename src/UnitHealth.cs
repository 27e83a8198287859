using UnityEngine;

/// <summary>
/// Tracks a unit's hitpoints from its config level, shows them on a health bar checked out from
/// HealthPlaneManager, and raises KilledEvent once on death. The health bar follows the unit every
/// LateUpdate and is checked back in on death or on OnFinished.
/// </summary>
public class UnitHealth : MonoBehaviour {
	
	public System.Action KilledEvent;
	
	[SerializeField]
	private UIUnitHealthNGUI health;
    [SerializeField]
	private Vector3 spriteScale = Vector3.one;
    private FighterConfig _baseStats;
    private Transform _transform;
    private bool _isMinion;
	
	public bool IsAlive { get; private set; }
	private int hitpoints = 1;
	private int maxHitpoints = 1;
	
    void Awake()
    {
        _transform = transform;
    }
	
	void OnGroupConfigLoaded(FighterConfig baseStats)
    {
        _baseStats = baseStats;
		_isMinion = _baseStats.isMinion;
        // Levels index hitpoints from zero, so startLevel 1 reads hitpoints[0].
        setValuesForLevel(_baseStats.startLevel-1);
    }
	
	void OnUpgrade(int newLevel)
    {
        setValuesForLevel(newLevel);
    }
	
	void setValuesForLevel(int level)
	{
        hitpoints = _baseStats.hitpoints[level];
        maxHitpoints = _baseStats.hitpoints[level];
        IsAlive = true;
        enabled = true;
	}
	
	// Called when spawned
    void OnSpawned()
    {
        IsAlive = true;

        // Minions and mobs take health bars from separate checkouts. Only the mob checkout is
        // given the spawn position.
        if (_isMinion)
        {
            health = HealthPlaneManager.Instance.CheckOutMinion();
        }
        else
        {
            health = HealthPlaneManager.Instance.CheckOutMob(_transform.position, Quaternion.identity);
        }

		health.SpriteScale = spriteScale;
		health.Move(_transform.position);;
    }
	
	void LateUpdate()
	{
		if (health != null)
		{
			health.Move(_transform.position);
		}
	}
	
	public void OnHeal(int healAmount)
	{
		// The healed amount is 30% of maxHitpoints, rounded and capped at the maximum. With a
		// maximum of 25, 7 hitpoints become 15.
		int amount = Mathf.RoundToInt(maxHitpoints * 0.3f);
		hitpoints += amount;
		hitpoints = Mathf.Min(hitpoints, maxHitpoints);
		fireHitpointChange();
	}
	
	public void Hit(int amount)
	{
		hitpoints -= amount;
		fireHitpointChange();
	}
	
	void Update()
	{
		// Death needs hitpoints below zero, so exactly 0 still counts as alive. The check happens
		// in the next Update, not inside Hit.
		if (IsAlive && hitpoints < 0)
		{
			IsAlive = false;
			fireKilledEvent();
		}
	}
	
	void fireHitpointChange()
	{
        // Negative hitpoints leave the bar at its last value.
        if (hitpoints < 0) return;
		float percent = (float)hitpoints/(float)maxHitpoints;
		if (health != null)
		{
            health.OnHitpointChange (percent);
		}
	}
	
	void fireKilledEvent()
	{
		if (KilledEvent != null)
		{
			KilledEvent();
		}
		
		CheckInHealthObject();
		// Disabling stops Update and LateUpdate until setValuesForLevel enables the component
		// again.
		this.enabled = false;
	}
	
	void CheckInHealthObject()
	{
        HealthPlaneManager.Instance.CheckIn(health);
		health = null;
	}
	
	void OnCarryingGold()
	{
		if (_isMinion == false && health != null)
		{
			health.FlagMobGotGold();
		}
	}
	
	void OnFinished()
	{
		CheckInHealthObject();
	}
	
}
