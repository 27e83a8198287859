using UnityEngine;

public class AICombat : MonoBehaviour
{
	public enum FightMode
	{
		Idle,
		MeleeAttack,
		RangeAttack,
		MeleeDefend,
		RangeDefend
	}

    public FightMode fightMode;

	public bool IsFighting { get { return (fightMode == FightMode.MeleeAttack || fightMode == FightMode.RangeAttack || fightMode == FightMode.MeleeDefend); } }
	public bool IsMeleeFighting { get { return (fightMode == FightMode.MeleeAttack || fightMode == FightMode.MeleeDefend); } }

	public AICombat Target { get; protected set; }
	public bool IsAlive { get; protected set; }
	protected UnitHealth _unitHealth;

	protected virtual void Awake()
	{
        _unitHealth = GetComponent<UnitHealth>();
		_unitHealth.KilledEvent += OnKilled;
		Messenger.AddListener("LevelFinished", OnLevelFinished);
	}

	protected virtual void OnDestroy()
	{
		_unitHealth.KilledEvent -= OnKilled;
		Messenger.RemoveListener("LevelFinished", OnLevelFinished);
	}

	/// <summary>
	/// The base version finds nothing, so without an override the main loop never attacks.
	/// </summary>
	public virtual AICombat ScanForMeleeTarget()
	{
		return null;
	}

	public virtual void MeleeAttack(AICombat target)
	{
	}

	public virtual AICombat ScanForRangeTarget()
	{
		return null;
	}

	public virtual void RangeAttack(AICombat target)
	{
	}

	void OnLevelFinished()
	{
		StopFighting();
	}

	void OnKilled()
	{
		if(IsAlive)
		{
			IsAlive = false;
			StopFighting();
		}
	}

	public virtual void StopFighting()
	{
        // OnStopFighting is sent only when leaving a non-Idle mode, so repeated calls from the
        // loop, death and level end notify once. The mode is reset first, so receivers such as
        // AIMoving see the fight over and walk on.
        if(fightMode != FightMode.Idle)
        {
            fightMode = FightMode.Idle;
            SendMessage("OnStopFighting");
        }
	}

	public virtual float WaitTime()
	{
		return 0.0f;
	}

	public virtual void Hit(int amount, AICombat attacker, AttackType attackType)
	{
	}

	public virtual void Hit(int amount, AttackType attackType)
	{
	}
}
