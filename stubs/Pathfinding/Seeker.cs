// Stand-in for the A* Pathfinding Project's Seeker, Path, ABPath and OnPathDelegate (global namespace, as in the package): path requests answered at once on the grid.
using System;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public delegate void OnPathDelegate(Path p);

public class Path {
	public List<Vector3> vectorPath = new List<Vector3>();
	public List<GraphNode> path = new List<GraphNode>();
	public bool error;
	public string errorLog = "";
	public NNConstraint nnConstraint = new NNConstraint();
	internal bool done;
	readonly List<object> claimed = new List<object>();

	internal void Fail(string msg) {
		error = true;
		errorLog = msg;
	}

	// Claims keep a path in use by its holders; each object claims once and releases what it claimed.
	public void Claim(object o) {
		if (claimed.Contains(o)) throw new ArgumentException("The path is already claimed by " + o);
		claimed.Add(o);
	}

	public void Release(object o) {
		if (!claimed.Remove(o)) throw new ArgumentException("Releasing a path that " + o + " has not claimed");
	}
}

// A path from one point to another, for AstarPath.StartPath (no Seeker: nothing cancels it).
public class ABPath : Path {
	public Vector3 startPoint, endPoint;
	public OnPathDelegate callback;

	public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback = null) {
		return new ABPath { startPoint = start, endPoint = end, callback = callback };
	}
}

public class Seeker : MonoBehaviour {
	Path current;

	// The search runs at once: the callback gets the finished path (error set if none) before StartPath returns.
	public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback, int graphMask = -1) {
		ABPath p = ABPath.Construct(start, end, callback);
		p.nnConstraint.graphMask = graphMask;
		current = p;
		AstarPath.StartPath(p);
		return p;
	}

	public bool IsDone() {
		return current == null || current.done;
	}
}
