/*
 * Requests A* paths through the Seeker and hands each finished path to AIMoving as its waypoints.
 * Subclasses choose the destination. Repaths come from the UnitScheduler event while spawned and
 * alive, or from OnObstacleAdded. They are skipped during a melee fight and when the destination
 * is Vector3.zero. After LevelFinished, finished paths are dropped.
 */
using UnityEngine;
using Pathfinding;

public class AISeek : MonoBehaviour
{
	protected Seeker _seeker;
	protected Transform _transform;
	protected AIMoving _aiMoving;
	protected UnitHealth _unitHealth;
	protected bool _gameOver;
	protected bool _isFighting;

	void Awake()
	{
		_transform = transform;
		_seeker = GetComponent<Seeker>();
		_aiMoving = GetComponent<AIMoving>();
		_unitHealth = GetComponent<UnitHealth>();
		_unitHealth.KilledEvent += OnKilled;
		_gameOver = false;

		Messenger.AddListener("LevelFinished", OnLevelFinished);
	}

	void OnDestroy()
	{
		_unitHealth.KilledEvent -= OnKilled;
		Messenger.RemoveListener("LevelFinished", OnLevelFinished);
	}

	protected virtual void finished()
	{
	}


	
	protected virtual void OnSpawned()
	{
		UnitScheduler.RepathEvent += MeleeRepath;
		_isFighting = false;
	}

	void OnDespawned()
	{
		UnitScheduler.RepathEvent -= MeleeRepath;
		_isFighting = false;
	}

	void OnLevelFinished()
	{
	    _gameOver = true;
	}
	
	public void onPathComplete(Path p)
	{
	    if (_gameOver == true)
	    {
	        return;
	    }

		// Claim keeps the pooled path from being recycled while its points are copied, and Release
		// returns it.
		p.Claim(this);
		if (!p.error)
		{
			_aiMoving.path = p.vectorPath.ToArray();
			
		}
		p.Release(this);
	}

	void OnKilled()
	{
		UnitScheduler.RepathEvent -= MeleeRepath;
	}

	void OnMeleeBegin(AICombat target)
	{
		_isFighting = true;
	}
	
	void OnMeleeDefend(AICombat target)
	{
		_isFighting = true;
	}

	void OnStopFighting()
	{
		_isFighting = false;
	}

	public virtual void MeleeRepath()
	{
		if (_isFighting == true)
		{
			return;
		}

		Repath();
	}

	protected virtual Vector3 getDestination()
	{
		return _transform.position;
	}

	protected void seek(Vector3 startPos, Vector3 endPos)
	{
		// A request made while another is still pending is dropped, not queued.
		if ((_aiMoving.allowedToMove == true) && (_seeker.IsDone() == true))
		{
			_seeker.StartPath(startPos, endPos, onPathComplete);
		}
	}
	
	void OnObstacleAdded()
	{
		Repath();
	}
	
	void Repath()
	{
		Vector3 destination = getDestination();
		// A zero destination is treated as none, and no path is requested.
		if (destination == Vector3.zero)
		{
			return;
		}
		
		seek(_transform.position, destination);
	}		
}
