/*
 * Gives a unit its melee and ranged combat, with stats read from a FighterConfig by level and
 * targets found by the TargetingBase component within the melee or range radius. Melee hits go
 * straight to the target's Hit. A range roll is only sent on as OnRangeHitCalc for a sibling
 * component to carry. Each attack first sends a Begin message if the unit was idle and an Attack
 * message if not; the movement, penalty, sound and animation components listen for these. Incoming
 * hits pass through DefenderDamageCalcBase before reaching unit health.
 */
using UnityEngine;

public class AIMeleeCombat : AICombat
{
	private float _timeWhenAvailable;
	private float scanTime = 0.2f;

	private float meleeRadius;
	private float meleeSpeed;
	private float rangeSpeed;
	private float rangeRadius;
	private int meleeAttackValue;
	private int rangeAttackValue;

	private float timeSinceScan;

	// Shortcuts
	private Collider _collider;
	private Transform _transform;	

	private FighterConfig _baseStats;
	private TargetingBase _targeting;
	private DefenderDamageCalcBase _defendDamageCalc;

	private int level = 0;

	public bool log = false;

	public bool IsReady
	{
		get { return Time.time > _timeWhenAvailable; }
	}

	protected override void Awake()
	{
		base.Awake();

		_targeting = GetComponent<TargetingBase>();
		_defendDamageCalc = GetComponent<DefenderDamageCalcBase>();
		_transform = transform;
		_collider = collider;
	}

	void OnSpawned()
	{
		resetStats();
	}

	void OnGroupConfigLoaded(FighterConfig config)
	{
		_baseStats = config;
		resetStats();
	}

	void resetStats()
	{
		// Until OnGroupConfigLoaded supplies a config there are no stats to read; that handler
		// calls this again once it has one.
		if (_baseStats == null)
		{
			return;
		}

		// Config levels count from 1 and the stat arrays from 0, so startLevel 1 reads index 0.
		level = _baseStats.startLevel - 1;
		setValuesForLevel();
		
		meleeRadius = _baseStats.meleeRadius;

		rangeRadius = _baseStats.rangeRadius;


		fightMode = FightMode.Idle; 
		
		scanTime = GameSettings.Instance.scanTime;

		Target = null;
		IsAlive = true;
	}

	void setValuesForLevel()
	{
		meleeSpeed = _baseStats.meleeSpeed[level];
		rangeSpeed = _baseStats.rangeSpeed[level];
		meleeAttackValue = _baseStats.meleeAttack[level];
		rangeAttackValue = _baseStats.rangeAttack[level];		
	}
	
	void Log(string msg)
	{
	    if (log == true)
	    {
		    SendMessage("OnLog", msg, SendMessageOptions.DontRequireReceiver);
		}
	}

	public override float WaitTime()
	{
		return _timeWhenAvailable;
	}

	public override AICombat ScanForMeleeTarget()
	{
		// This stores the scan interval, while attack stores the cooldown; WaitTime returns
		// whichever was stored last.
		_timeWhenAvailable = scanTime;

		DetermineMeleeTarget();
		return Target;
	}

	public override AICombat ScanForRangeTarget()
	{
	    DetermineRangeTarget();
		return Target;
	}

	AICombat DetermineTarget(float zoneOfControl)
	{
		return _targeting.DetermineTarget(zoneOfControl);
	}

	/// <summary>
	/// A radius of 0 or less skips the scan and finds no target, so a target held from a range
	/// scan is not taken for a melee one.
	/// </summary>
	void DetermineMeleeTarget()
	{
		Target = null;
		if (meleeRadius > 0)
		{
			Target = DetermineTarget(meleeRadius);
		}
	}

	void DetermineRangeTarget()
	{
		if (rangeRadius > 0)
		{
			Target = DetermineTarget(rangeRadius);
		}
	}

	public override void MeleeAttack(AICombat target)
	{
		meleeFighting();

		attack(target, meleeAttackValue, meleeSpeed, AttackType.Melee);
	}

	public override void RangeAttack(AICombat target)
	{
		rangeFighting();
		attack(target, rangeAttackValue, rangeSpeed, AttackType.Range);
	}
	
	int attack(AICombat target, int attackValue, float coolDown, AttackType attackType)
	{
		// Unity's integer Random.Range excludes the upper bound, so attackValue 10 rolls 1 to 9,
		// and values of 1 or less always give 1.
		int hitAmt = Random.Range(1, attackValue);

		if (attackType == AttackType.Range)
		{
		    // A range roll does no damage here; AIRangeLaunch keeps it and passes it to the
		    // missile it spawns.
		    SendMessage("OnRangeHitCalc", hitAmt);
		}
		else
		{
			target.Hit(hitAmt, this, attackType);
		}
			
		_timeWhenAvailable = coolDown;	    

		return hitAmt;
	}

	void OnUpgrade(int newLevel)
	{
		level = newLevel;
		setValuesForLevel();
	}

    ////////  DEFEND  ////////
	public override void Hit(int amount, AICombat attacker, AttackType attackType)
	{
		// Only melee can pull an untargeted unit into a fight, and only when the attacker is
		// known, so the two-argument Hit never retargets.
		if ((attackType == AttackType.Melee) && (Target == null) && (attacker != null))
		{   // No target? Be defensive and fight back
			fightMode = FightMode.MeleeDefend;
			Target = attacker;
			SendMessage("OnMeleeDefend", Target);
		}

	    int diff = _defendDamageCalc.Hit(amount, attacker, attackType);
		_unitHealth.Hit(diff);	    
	}
	
    public override void Hit(int amount, AttackType attackType)
	{
	    Hit(amount, null, attackType);
	}

    //////////////////////////////////////////////////////////
    /////////////////// FIGHTING  MESSAGE ////////////////////
    //////////////////////////////////////////////////////////
	void meleeFighting()
	{
	    fireFightMessage("OnMelee", FightMode.MeleeAttack);
	}

	void rangeFighting()
	{
	    fireFightMessage("OnRange", FightMode.RangeAttack);
	}
	
	void fireFightMessage (string methodName, FightMode mode)
	{
	    string action;
		// From Idle the first message is OnMeleeBegin or OnRangeBegin, and later ones are
		// OnMeleeAttack or OnRangeAttack. The mode switches either way, so a melee attack straight
		// after a range attack, with no return to Idle between them, sends OnMeleeAttack.
		if (fightMode == FightMode.Idle)
		{
			fightMode = mode;
			action = methodName + "Begin";
			SendMessage(action, Target, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			fightMode = mode;
			action = methodName + "Attack";
			SendMessage(action, Target, SendMessageOptions.DontRequireReceiver);
		}
	
	}
}
