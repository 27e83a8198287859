/*
 * Walk-in and move orders store a destination, enable movement so seek will request a path, and
 * start it. Finishing stops movement, and repaths reuse the stored destination.
 */
using UnityEngine;
using Pathfinding;

public class AIMinionSeek : AISeek
{
	private Vector3 _destination;

	protected override void OnSpawned()
	{
		// The base destination is the unit's current position.
		_destination = base.getDestination();
		base.OnSpawned();
	}

    void OnWalkIn(Vector3 endPosition)
    {
        _destination = endPosition;
		_aiMoving.allowedToMove = true;
        seek(_transform.position, endPosition);
    }

	protected override void finished()
	{ 
		base.finished();
		_aiMoving.allowedToMove = false;
	}

	void OnMoveOrdered(Vector3 destination)
	{
        _destination = destination;
		_aiMoving.allowedToMove = true;
		seek(_transform.position, destination);
	}

	protected override Vector3 getDestination()
	{
	    return _destination;
	}		
}
