// Stand-in for the A* Pathfinding Project's AstarPath component: owns the grid graph, scans it, applies graph updates, computes paths.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public enum PathLog {
	None,
	OnlyErrors,
	Normal,
}

public class AstarPath : MonoBehaviour {
	public static AstarPath active;

	public AstarData astarData = new AstarData();
	public PathLog logPathResults = PathLog.Normal;

	// Scans on startup, as the component does by default; call Scan again after the level geometry changes.
	void Awake() {
		active = this;
		Scan();
	}

	void OnDestroy() {
		if ((object)active == this) active = null;
	}

	public void Scan() {
		astarData.gridGraph.Scan();
	}

	// Applied at once to the nodes inside guo.bounds, if guo.nnConstraint.graphMask takes in the grid (graph 0).
	public void UpdateGraphs(GraphUpdateObject guo) {
		if ((guo.nnConstraint.graphMask & 1) != 0) astarData.gridGraph.UpdateArea(guo);
	}

	// Computed at once: the path's callback gets it before StartPath returns.
	public static void StartPath(ABPath p) {
		Calculate(p, p.startPoint, p.endPoint);
		p.done = true;
		if (p.callback != null) p.callback(p);
	}

	// Fills p (nodes and points, or error and errorLog); computed at once.
	internal static void Calculate(Path p, Vector3 start, Vector3 end) {
		GridGraph graph = active != null ? active.astarData.gridGraph : null;
		if (graph == null || graph.nodes == null) {
			p.Fail("No AstarPath object with a scanned graph in the scene");
		} else if ((p.nnConstraint.graphMask & 1) == 0) {
			p.Fail("Couldn't find a close node to the start point (no graph in the graph mask)");
		} else {
			GraphNode startNode = graph.GetNearest(start);
			GraphNode endNode = graph.GetNearest(end);
			if (startNode == null) p.Fail("Couldn't find a close walkable node to the start point");
			else if (endNode == null) p.Fail("Couldn't find a close walkable node to the end point");
			else {
				List<GraphNode> nodes = graph.Search(startNode, endNode);
				if (nodes == null) p.Fail("Searched whole area but could not find target");
				else {
					p.path = nodes;
					for (int i = 0; i < nodes.Count; i++) p.vectorPath.Add(nodes[i].position);
				}
			}
		}
		if (active == null || active.logPathResults == PathLog.None) return;
		if (p.error) Debug.LogWarning("Path Failed : " + p.errorLog);
		else if (active.logPathResults == PathLog.Normal) Debug.Log("Path Completed : Path Length " + p.path.Count + " from " + start + " to " + end);
	}
}

namespace Pathfinding {
	public class AstarData {
		public GridGraph gridGraph = new GridGraph();
	}
}
