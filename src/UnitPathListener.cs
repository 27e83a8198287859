/*
 * Moves a unit along a list of waypoints. The listened message, after a random delay, or a call to
 * NewPath allows movement, and Update then drives the rigidbody toward each waypoint in turn.
 * Passing the last waypoint sends OnFinishedMoving, which walk, fight and trigger scripts on the
 * object react to.
 */
using UnityEngine;
using System.Collections;

public class UnitPathListener : NextUnitListener
{
    public bool allowedToMove;

    [SerializeField] private Vector3[] path;
    [SerializeField] private float speed;
    [SerializeField] private float nextWaypointDistance = 0.25f;

    private int currentWaypoint;

    public void NewPath(Vector3[] newPath)
    {
        allowedToMove = false;
        currentWaypoint = 0;
        path = newPath;
        allowedToMove = true;
        SendMessage("OnStartMoving", SendMessageOptions.DontRequireReceiver);
    }

    protected override void OnMessage()
    {
        base.OnMessage();
        StartCoroutine(Move());
    }

    private IEnumerator Move()
    {
        // Random delay of 0.1 to 1.9 seconds, since the integer Random.Range excludes 20, which
        // staggers units woken by one message.
        var wait = Random.Range(1, 20) / 10f;
            
        yield return new WaitForSeconds(wait);
        allowedToMove = true;
        SendMessage("OnStartMoving", SendMessageOptions.DontRequireReceiver);
    }

    private void Update()
	{
        if (path == null || path.Length == 0 || !allowedToMove) return;
        // Passing the last waypoint stops movement and sends OnFinishedMoving once. After that,
        // allowedToMove being false keeps the early return above in force.
        if (allowedToMove && currentWaypoint >= path.Length)
		{
            allowedToMove = false;
			SendMessage("OnFinishedMoving", SendMessageOptions.DontRequireReceiver);
			return;
		}
			
        // Direction to the next waypoint
        var dir = path[currentWaypoint] - _transform.localPosition;
        // Zeroing y keeps both the turn and the movement on the horizontal plane.
        dir.y = 0;
			
		// Rotation
        var rotation = Quaternion.LookRotation(dir);
        // Slerp by deltaTime closes only a fraction of the gap each frame, so the turn eases in
        // and lags behind the movement.
        _transform.rotation = Quaternion.Slerp(_transform.rotation, rotation, Time.deltaTime);
		
		// Movement
        var movement = dir.normalized;
        movement *= speed * Time.deltaTime;
        _rigidbody.MovePosition(_transform.position + movement);

        // Check move direction
        if (Vector3.Distance(_transform.localPosition, path[currentWaypoint]) < nextWaypointDistance)
        {
            currentWaypoint++;
        }
	}
}
