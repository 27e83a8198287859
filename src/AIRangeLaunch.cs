/*
 * Carries a range hit roll to a missile: the roll from OnRangeHitCalc is stored, and OnRangeLaunch
 * spawns a pooled missile at collider-centre height and sends it that roll and the target.
 */
using UnityEngine;
using PathologicalGames;

public class AIRangeLaunch : MonoBehaviour
{
	public Transform missilePrefab;

	int hitValue;
	
	void OnRangeHitCalc(int value)
	{
	    hitValue = value;
	}
	
	void OnRangeLaunch(AICombat target)
	{
		Vector3 spawnPoint = transform.position;
		spawnPoint.y = collider.bounds.center.y;
		Transform missile = PoolManager.Pools["effects"].Spawn(missilePrefab, spawnPoint, transform.rotation);
		missile.SendMessage("OnRangeHitCalc", hitValue);
		missile.SendMessage("OnRangeAttack", target);
	}
}
