/*
 * When ground is tapped, tests whether each object tagged "Spawner" can still reach the gold
 * position with a wall the size of tmpForceWall placed at the tapped point. The wall is applied as
 * a temporary unwalkable region, and one path request is queued per spawner. Half a second later,
 * the gathered result is logged and the graph change is reverted. Results are kept in fields that
 * each tap resets before queueing its paths.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class UIItemPathCheck : MonoBehaviour
{
	public Transform tmpForceWall;
    private List<Vector3> _startLocations;
    private Seeker _seeker;
    private bool _isPathPossible;
    private int _count;
    private int _startLocationCount;
    private GraphUpdateObject _forceWall;

    void OnEnable()
    {
    	ObjectSelector.GroundTapped += onGroundTapped;
    }

    void OnDisable(){
    	ObjectSelector.GroundTapped -= onGroundTapped;
    }

    void onGroundTapped(GameObject ground, Vector2 screenPos){
    	// Converts the tap from screen space to a world point through the main camera.
    	Vector3 worldPos = CameraUtils.GetWorldPos(Camera.main, screenPos);
		OnWorldPointCalculated(worldPos);
    }

    void Start()
    {
        _seeker = GetComponent<Seeker>();

        string tag = "Spawner";
        GameObject[] gos = GameObject.FindGameObjectsWithTag(tag);

        _startLocations = new List<Vector3>(gos.Length);
        foreach (GameObject go in gos)
        {
            _startLocations.Add(go.transform.position);
        }

        // Cached so WaitForPathing can tell whether every spawner's path has reported back.
        _startLocationCount = _startLocations.Count;
    }

    private void OnWorldPointCalculated(Vector3 worldPoint)
    {
        _isPathPossible = true;
        _count = 0;

        // The wall update is issued before the path requests are queued.
        AddPenalty(worldPoint);

        foreach (Vector3 start in _startLocations)
        {
			// graphMask is used here only in the log message.
			int graphMask = -1;
			Debug.Log(string.Format("path from {0} to {1} for mask: {2}", start, SceneManager.Instance.goldPosition, graphMask));
            // Each check is a path of its own: one Seeker would cancel the earlier ones.
            AstarPath.StartPath(ABPath.Construct(start, SceneManager.Instance.goldPosition, OnPathComplete));
        }
        StartCoroutine(WaitForPathing());
    }

    private void AddPenalty(Vector3 worldPoint){
		// The wall's size, standing at the tapped point.
		Bounds bounds = tmpForceWall.collider.bounds;
		bounds.center = worldPoint;
		GraphUpdateObject o = new GraphUpdateObject(bounds);
		o.modifyWalkability = true;
		// modifyWalkability with setWalkability false marks the nodes inside the bounds as
		// unwalkable.
		o.setWalkability = false;
		// Kept so WaitForPathing can give the nodes back once the check is done.
		o.trackChangedNodes = true;
		_forceWall = o;
		o.nnConstraint.graphMask = 2;
		Debug.Log("Adding temporary penalty for mask: " + o.nnConstraint.graphMask); 
		AstarPath.active.UpdateGraphs(o);
	}

    private void OnPathComplete(Path p)
    {
    	Debug.Log(string.Format("UIItemPathCheck: p.error = {0} for mask: {1}", p.errorLog, p.nnConstraint.graphMask));
        _count++;

        // Once any path reports an error, the flag stays false for the rest of this check.
        _isPathPossible = _isPathPossible && !p.error;
    }

    private IEnumerator WaitForPathing()
    {
        // Paths still running after half a second make the result false, because _count falls
        // short: with 3 spawners and 2 finished paths, result is false.
        yield return new WaitForSeconds(0.5f);

        bool result = _isPathPossible && _count == _startLocationCount;
        Debug.Log("PathCheck: " + result);
        // The wall is undone whichever way the result turns out.
        _forceWall.RevertFromBackup();
    }
}
