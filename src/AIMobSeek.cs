/*
 * Sends a mob to the gold and then to the exit. OnStartSeek applies the first path. When AIMoving
 * reports arrival without gold, the scene marks the gold taken and a path to the exit is
 * requested. Arrival with gold sends OnFinished, which stops AIMoving. getDestination follows the
 * same flag, so repaths aim at the current goal.
 */
using UnityEngine;

public class AIMobSeek : AISeek
{
	protected bool gotGold;

	protected SeekerHandler seekerHandler;

	private Vector3 _goldPosition;
	private Vector3 _exitPosition;

	protected override void OnSpawned()
	{
		base.OnSpawned();
	}

	public void OnSetExitPosition(Vector3 pos)
	{
		_exitPosition = pos;
		_goldPosition = SceneManager.Instance.goldPosition;
	}

	public void OnSetSeekerHandler(SeekerHandler sh)
	{
	}

	void OnArrival()
	{
	    if (gotGold == true)
	    {
	        finished();
	    }
	    else
	    {
	        SceneManager.Instance.GoldTaken = true;
		    headToExit();
		}
	}

	public void OnStartSeek(Path p)
	{
	    onPathComplete(p);
	    headToGold();
	}
	
	protected override void finished()
	{
		base.finished();
		SendMessage("OnFinished");
	}

	protected void headToGold()
	{
		gotGold = false;
		SendMessage("OnMove");
	}

	protected void headToExit()
	{
		gotGold = true;
		SendMessage("OnGrabGold");
		seek(_transform.position, _exitPosition);
		SendMessage("OnMove");
	}

	protected override Vector3 getDestination()
	{
		Vector3 val;
		if (gotGold == true)
		{
		    val = _exitPosition;
		}
		else
		{
		    val = _goldPosition;
		}
		return val;
	}	
}
