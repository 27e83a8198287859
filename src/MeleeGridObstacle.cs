/*
 * Holds inspector settings only; the class defines no behaviour.
 */
using UnityEngine;
using Pathfinding;
using PathologicalGames;

public class MeleeGridObstacle : MonoBehaviour {

	public Vector3 col;
	public bool simple = false;

	public float updateError = 1F;
	
	public float checkTime = 0.2F;
}
