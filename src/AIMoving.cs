/*
 * Moves a unit's rigidbody along a waypoint path at a speed read from its FighterConfig level.
 * Assigning path restarts at waypoint 1 and calls OnMove to start the walk or run animation. Each
 * Update then steers toward the current waypoint, steps forward, advances once close enough, and
 * sends OnArrival after the last waypoint. Nothing moves before the scene reports the game
 * started, after death, or while allowedToMove is false. While fighting, the unit faces its target
 * and moves at the melee penalty speed.
 */
using UnityEngine;

public class AIMoving : MonoBehaviour
{
	// The path to move along
	public Vector3[] _path;
	public Vector3[] path 
	{
        get
        {
            return _path; 
        }
	    set 
	    {	
	        // Waypoint 0 is skipped; movement begins toward the point at index 1.
	        currentWaypoint = 1;
	        _path = value; 
	        OnMove();
	    }
	}

	public float defaultSpeed;
	public float currentSpeed;
	
	// The distance in world units from the current position to the waypoint we are moving towards
	public float nextWaypointDistance = 0.25f;
	public float timeToWait = 1.0f;
	public int currentWaypoint;
	public bool allowedToMove;
	public bool isRunning;
	
	Transform _transform;
	Rigidbody _rigidbody;

	AICombat _aiCombat;
	UnitHealth _unitHealth;
	
	int level = 0;
	FighterConfig config;

	float meleeMovePenalty = 1.0f;

	bool _hasGameStarted = false;

	SceneManager sceneManager;

	public bool showLog  = false;
		
	static float BASE_SPEED = 50f;

	void Awake()
	{
		_transform = transform;
		_rigidbody = rigidbody;
	 
		allowedToMove = false;
	    
		_aiCombat = GetComponent<AICombat>();    
		_unitHealth = GetComponent<UnitHealth>(); 
		
		Messenger.AddListener("LevelFinished", OnLevelFinished);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener("LevelFinished", OnLevelFinished);
	}
	
	void OnGroupConfigLoaded(FighterConfig config)
	{
		this.config = config;
	    OnUpgrade(config.startLevel - 1);
	}
	
	void OnUpgrade(int newLevel)
	{
	    level = newLevel;
	    float speed = config.speed[level];
	    defaultSpeed = speed;
	    currentSpeed = speed;
	}
	
	void OnSpawned()
	{
	    currentWaypoint = 0;
	    meleeMovePenalty = GameSettings.Instance.meleeMovePenalty;
		sceneManager = SceneManager.Instance;
		enabled = true;
	}

	void OnDespawned()
	{
		path = null;
	}

	void OnLevelFinished()
	{
		path = null;
		OnFinished();
	}

	void OnFinished()
	{
	    allowedToMove = false;
	}
	
	void Update()
	{
		if (!_hasGameStarted)
		{
			// The frame on which GameStarted is first seen only records it; steering begins on the
			// next frame.
			_hasGameStarted = sceneManager.GameStarted;
			return;
		}

		if (_unitHealth.IsAlive == false)
		{
			// Disabling stops further Updates until OnSpawned enables the component again.
			enabled = false;
			allowedToMove = false;
			return;
		}

		bool isFighting = _aiCombat.IsFighting;

		if (isFighting == true)
		{
     		turnToTarget();
		}

		if ( (path == null) || (path.Length == 0) )
		{
			return;
		}

		
		// path is cleared before OnArrival so the message goes out once. It also reaches this
		// component's own OnArrival, which sends OnStopMoving.
		if ((allowedToMove == true) && (currentWaypoint >= path.Length))
		{
			path = null;
			SendMessage("OnArrival", SendMessageOptions.DontRequireReceiver);
			
			return;
		}
		if (currentWaypoint >= path.Length)
		{
			return;
		}
		
		// Direction to the next waypoint
		var dir = path[currentWaypoint] - _transform.position;
		// Flattened so turning and stepping stay in the horizontal plane.
		dir.y = 0;
		
		if (!isFighting)
		{
			Quaternion rotation = Quaternion.LookRotation(dir);
			_transform.rotation = Quaternion.Slerp(_transform.rotation, rotation, Time.deltaTime);
		}

		setSpeed();
		
		Vector3 velocity = dir.normalized;
		// Example: a currentSpeed of 100 over BASE_SPEED 50 gives 2 world units per second, or
		// 0.04 units in a 0.02 second frame.
		velocity *= currentSpeed / BASE_SPEED;
		velocity *= Time.deltaTime;
		
		_rigidbody.MovePosition(_transform.position + velocity);
		
		if (Vector3.Distance (_transform.position, path[currentWaypoint]) < nextWaypointDistance)
		{
		    currentWaypoint++;
		}
	}

	void setSpeed()
	{
		if (allowedToMove == false)
		{
		    currentSpeed = 0;
		    return;
		}
		
		if (_aiCombat.IsFighting == true)
		{
		    //reduce the speed
		    applyPenalty();
		}
		else
		{
		    currentSpeed = defaultSpeed;
		}
	}

	void turnToTarget()
	{
		AICombat aiTarget = _aiCombat.Target;
		Log("turning to " + aiTarget);
		
		if (aiTarget != null)
		{
			var targetDir = aiTarget.transform.position - _transform.position;
			targetDir.y = 0;
			
			Quaternion targetRotation = Quaternion.LookRotation(targetDir);
			_transform.rotation = Quaternion.Slerp(_transform.rotation, targetRotation, Time.deltaTime);
		}
	}

	public void MobSpawned()
	{
		allowedToMove = true;
		OnMove();
	}

	void OnArrival ()
	{
	    stop();
	}

	public void stop()
	{
	    SendMessage ("OnStopMoving");
	}

	void OnMeleeBegin(AICombat target)
	{
	    applyPenalty();
	}

	void applyPenalty()
	{
	    // Example: a defaultSpeed of 100 with a meleeMovePenalty of 0.5 gives a speed of 50 while
	    // fighting.
	    currentSpeed = defaultSpeed * meleeMovePenalty;
	}

	void OnStopFighting()
	{
	    OnMove();
	}

	void OnMeleeDefend(AICombat attacker)
	{
	    applyPenalty();
	}
	
	void OnMove()
	{
		// Does nothing while disabled or fighting; OnStopFighting calls back in here so the walk
		// or run animation resumes after a fight.
		if (enabled == false)
		{
			return;
		}

	    if (_aiCombat.IsFighting == true)
	    {
	        return;
	    }
	    
	    if ((allowedToMove == true) && (_unitHealth.IsAlive == true))
	    {
	        currentSpeed = defaultSpeed;
		    if (isRunning == true)
		    {
				SendMessage("OnBeginRunning", SendMessageOptions.DontRequireReceiver);
		    }
		    else
		    {
				Log(string.Format("{0} :: enabled: {1}", name, gameObject.activeSelf));
				SendMessage("OnBeginWalking", SendMessageOptions.DontRequireReceiver);
		    }
		}
	}

	void Log(string msg)
	{
	    if (showLog == true)
	    {
		    SendMessage("OnLog", msg, SendMessageOptions.DontRequireReceiver);
		}
	}	
}
