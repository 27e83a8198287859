/*
 * Plays a unit's animations across a group of Animation components in answer to combat, movement,
 * upgrade and death messages, through a private state machine. The machine is built once from the
 * first FighterConfig and reset to idle on every config load. Range begin and attack messages
 * start a coroutine that sends OnRangeLaunch after missileDelay and then returns to the prior
 * movement state; melee, movement and death messages cancel it. LateUpdate catches a death that
 * came with no event, and puts the melee clip back whenever combat reports melee but the state is
 * not Melee.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;            

public class MeleeAnimate : MonoBehaviour
{
    public float missileDelay;

    public Animation[] animateGroup;

    public bool showLog = false;

    StateMachine stateMachine;	

    AICombat aiCombat;
    UnitHealth unitHealth;

    bool dead;

    void Awake()
    {
        aiCombat = GetComponent<AICombat>();
        unitHealth = GetComponent<UnitHealth>();
        
        unitHealth.KilledEvent += OnKilled;
    }
    
    void OnDestroy()
    {
        unitHealth.KilledEvent -= OnKilled;
    }

	void LateUpdate()
	{
	    // Covers a death that happened without KilledEvent reaching OnKilled; the dead flag keeps
	    // this to once.
	    if (!dead && !unitHealth.IsAlive)
	    {
	        OnKilled();
	    }
	    if (aiCombat.IsMeleeFighting == true)
	    {
	        // Re-issues melee when another message, such as the StopFighting sent after a missile
	        // launch, has moved the state away while melee fighting continues.
	        if (stateMachine.CurrentState != StateMachine.PlayerState.Melee)
	        {
	            OnMeleeBegin(null);
	        }
	    }
	}
	
	void OnGroupConfigLoaded(FighterConfig baseStats)
	{
	    missileDelay = baseStats.missileDelay;
	    dead = false;
	    // Built once and kept across respawns, so clip names from a later config are not picked
	    // up.
	    if (stateMachine == null)
	    {
	        CreateStateMachine(baseStats);
	    }

		stateMachine.Spawn();	
	}
	
	void CreateStateMachine(FighterConfig baseStats)
	{
		// Every field is assigned before use, as C# requires for an uninitialised struct local.
		StateMachineClips clips;
	    clips.idle = baseStats.idleAnim;
	    clips.melee = baseStats.meleeAttackAnim;
	    clips.range = baseStats.rangeAttackAnim;
	    clips.run = baseStats.runAnim;
	    clips.walk = baseStats.walkAnim;
	    clips.die = baseStats.dieAnim;
	    
        // The order must match PlayerState: Idle, Melee, Range, Walking, Running, Dead. Range
        // plays once; Dead plays once and holds its last frame.
        WrapMode[] modes = new WrapMode[]
        {
            WrapMode.Loop,
	        WrapMode.Loop,
	        WrapMode.Once,
	        WrapMode.Loop,
	        WrapMode.Loop,
	        WrapMode.ClampForever
            
        };
        
	    stateMachine = new StateMachine(clips, animateGroup, modes);
	}

    public void OnUpgradeStarted()
    {
        // The state machine plays idle for the upgrade and restores the prior state on OnUpgrade.
        stateMachine.Transition = StateMachine.StateTransition.Upgrading;
    }

    public void OnUpgrade(int newLevel)
    {
        stateMachine.Transition = StateMachine.StateTransition.Upgraded;
    }
	
	//-- MELEE FIGHT METHODS ---------------
	public void OnMeleeBegin(AICombat target)
	{
	    Log("In OnMeleeBegin");
	    // Cancels any pending launch, so no missile leaves once the unit is in melee.
	    StopCoroutine("launchMissile");
	    stateMachine.Transition = StateMachine.StateTransition.MeleeAttacking;
	}

	public void OnRangeBegin(AICombat target)
	{
	    Log("In OnRangeBegin");
	    stateMachine.Transition = StateMachine.StateTransition.RangeAttacking;
	    StartCoroutine("launchMissile", target);
	}
	
	public void OnRangeAttack(AICombat target)
	{
	    Log ("In OnRangeAttack");
	    stateMachine.Transition = StateMachine.StateTransition.RangeAttacking;
	    StartCoroutine("launchMissile", target);
	}
	
	IEnumerator launchMissile(AICombat target)
	{
	    yield return new WaitForSeconds(missileDelay);
		SendMessage("OnRangeLaunch", target);

        // Returns to walking, running or idle, whichever the state machine recorded before the
        // attack.
        stateMachine.Transition = StateMachine.StateTransition.StopFighting;		
	}

	public void OnMeleeDefend(AICombat target)
	{
	    Log("In OnMeleeDefend");
	    StopCoroutine("launchMissile");
	    stateMachine.Transition = StateMachine.StateTransition.MeleeAttacking;
	}

	public void OnStopFighting()
	{
	    Log("In onStopFighting: currentAnimation: " + stateMachine.CurrentState);
	    StopCoroutine("launchMissile");
        stateMachine.Transition = StateMachine.StateTransition.StopFighting;
	}

	//-- MOVEMENT METHODS ------------------
	public void OnBeginWalking()
	{
	    StopCoroutine("launchMissile");
	    stateMachine.Transition = StateMachine.StateTransition.Walking;
	}

	public void OnStopWalking()
	{
        stateMachine.Transition = StateMachine.StateTransition.StopWalking;
	}
	
	public void OnBeginRunning()
	{
		StopCoroutine("launchMissile");
        stateMachine.Transition = StateMachine.StateTransition.Running;
	}

	public void OnStopRunning()
	{
        stateMachine.Transition = StateMachine.StateTransition.StopRunning;
	}

	public void OnStopMoving()
	{
        stateMachine.Transition = StateMachine.StateTransition.StopWalking;
	}
	
	public void OnKilled()
	{
	    if (dead == true)
	    {
	        return;
	    }
	    
	    dead = true;
	    StopCoroutine("launchMissile");
        stateMachine.Transition = StateMachine.StateTransition.Dying;
	}

	void Log(string msg)
	{
	    if (showLog == true)
	    {
		    SendMessage("OnLog", msg, SendMessageOptions.DontRequireReceiver);
		}
	}

    /// <summary>
    /// Maps transitions onto PlayerState and cross-fades every Animation in the group to the
    /// matching clip with its wrap mode. Dead absorbs every transition until Spawn. Between
    /// Upgrading and Upgraded, animations hold idle while the latest requested state is remembered,
    /// and that state is played on Upgraded.
    /// </summary>
    private class StateMachine
    {
        /// <summary>
        /// These flags are set when Walking or Running begins and cleared only by StopWalking or
        /// StopRunning, so StopFighting can return to the movement in progress.
        /// </summary>
        bool wasRunning;
        bool wasWalking;
        bool isUpgrading;
        PlayerState priorToUpgrading;
        string[] clips;
        Animation[] group;
        WrapMode[] modes;
		
        public enum PlayerState
        {
	        Idle,
            Melee,
	        Range,
	        Walking,
	        Running,
	        Dead,
	        Unknown
        };
        
        public enum StateTransition
        {
            MeleeAttacking,
            RangeAttacking,
            StopFighting,
            Walking,
            StopWalking,
            Running,
            StopRunning,
            Upgrading,
            Upgraded,
            Dying
        };
        
        public StateMachine(StateMachineClips clipNames, Animation[] animateGroup, WrapMode[] wrapModes)
        { 
            clips = new string[] {clipNames.idle, clipNames.melee, 
                clipNames.range, clipNames.walk, clipNames.run, clipNames.die};
            
            group = animateGroup;
	        modes = wrapModes;
	        CurrentState = PlayerState.Idle; 
        }

        public PlayerState CurrentState
        {
            get;
            private set;
        }

        public StateTransition Transition
        {
            set
            {
                HandleTransition(value);
            }
        }
        
		public void Spawn()
		{
		    CurrentState = PlayerState.Idle;
		    // A unit back from its pool keeps nothing of its last life's movement or upgrade.
		    wasWalking = wasRunning = isUpgrading = false;
		    Reset();
		}
        
		void HandleTransition(StateTransition transition)
		{
            // Nothing leaves Dead; Spawn sets Idle directly to bring a pooled unit back.
            if (CurrentState == PlayerState.Dead)
            {
                return;
            }
		
            PlayerState newState = PlayerState.Unknown;

            if (StateTransition.MeleeAttacking == transition)
            {
                newState = PlayerState.Melee;
            }
            if (StateTransition.RangeAttacking == transition)
            {
                newState = PlayerState.Range;
            }
            if (StateTransition.StopFighting == transition)
            {
                // Walking wins when both flags are set. Walk, then run, then melee, then
                // StopFighting returns to Walking, because only StopWalking clears wasWalking.
                if (wasWalking == true)
                {
                    newState = PlayerState.Walking;                    
                }
                else if (wasRunning == true)
                {
                    newState = PlayerState.Running;
                }
                else
                {
                    newState = PlayerState.Idle;
                }
            }
            if (StateTransition.Walking == transition)
            {
                newState = PlayerState.Walking;
            }
            if (StateTransition.StopWalking == transition)
            {
                newState = PlayerState.Idle;
                wasWalking = false;
            }
            if (StateTransition.Running == transition)
            {
                newState = PlayerState.Running;
            }
            if (StateTransition.StopRunning == transition)
            {
                newState = PlayerState.Idle;
                wasRunning = false;
            }
            if (StateTransition.Dying == transition)
            {
                newState = PlayerState.Dead;
            }
            
            // During an upgrade, a mapped request only updates the state to restore; it is not
            // played.
            if ((isUpgrading == true) && (newState != PlayerState.Unknown))
            {
                priorToUpgrading = newState;
            }
            
            // Example: while Walking, Upgrading plays idle and remembers Walking; a MeleeAttacking
            // that arrives replaces it with Melee; Upgraded then plays Melee. An Upgraded with no
            // Upgrading before it plays whatever was last remembered, which starts as Idle.
            if (StateTransition.Upgraded == transition)
            {
                isUpgrading = false;
                newState = priorToUpgrading;
            }
            
            if (StateTransition.Upgrading == transition)
            {
                isUpgrading = true;
                // Captured before animate changes CurrentState to Idle.
                priorToUpgrading = CurrentState;
                animate(PlayerState.Idle);
            }
 
            if (isUpgrading == true)
            {
                return;
            }
            
            if (newState == PlayerState.Unknown)
            {
                newState = PlayerState.Idle;
            }

            animate(newState);
		}
		
		void animate(PlayerState newState)
		{
            // Skipping a repeat keeps a clip that is already playing from restarting its
            // cross-fade.
            if (newState == CurrentState)
            {
                return;
            }
            
            for (int i = 0; i < group.Length; i++)
            {
                Animation an = group[i];
                // The cast state indexes both the clip and wrap-mode arrays, which the constructor
                // lays out in PlayerState order.
                an.wrapMode = modes[(int)newState];
                an.CrossFade(clips[(int)newState]);
            }
            
            CurrentState = newState;

            if (CurrentState == PlayerState.Walking)
            {
                wasWalking = true;
            }
            if (CurrentState == PlayerState.Running)
            {
                wasRunning = true;
            }            
		}
		
	    void Reset()
	    {
	        // Unlike animate, this plays idle at once with Play rather than a cross-fade and
	        // ignores CurrentState, so every animation restarts from idle.
	        int state = (int)PlayerState.Idle;
	        for (int i = 0; i < group.Length; i++)
	        {
	            Animation an = group[i];
                an.wrapMode = modes[state];
	            an.Play(clips[state]);
	        }
	    }
    }
    
    struct StateMachineClips
    {
        public string idle;
        public string melee;
        public string range;
        public string run;
        public string walk;
        public string die;
    }
}
