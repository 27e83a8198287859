/*
 * Holds tuning values set in the inspector and exposes them through a static instance. The first
 * instance to wake becomes Instance; later ones neither replace it nor destroy themselves.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {
	public float scanTime = 0.35f;
	public int meleePenalty = 10000;
	public int rangePenalty = 2000;
	public float repathRadius = 20;
	public float meleeMovePenalty = 0.2f;
	public float killedWaitTime = 10;
	public float targetRayYOffset = 0.25f;
	public static GameSettings Instance { get; private set; }
	void Awake() {
		if (Instance == null) {
			Instance = this;
		}
	}
}
