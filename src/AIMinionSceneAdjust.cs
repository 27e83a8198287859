/*
 * Accepts the OnSceneAdjustHitpoints message and ignores the hitpoint value.
 */
using UnityEngine;

public class AIMinionSceneAdjust : MonoBehaviour
{
	void OnSceneAdjustHitpoints(int hitpoints)
	{
	}
}
