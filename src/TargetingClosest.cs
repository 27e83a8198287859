/*
 * Chooses the nearest enemy in sight. It resets its best distance before the base scan, keeps the
 * hit with the shortest line-test distance, and assigns that hit as the target only after every
 * collider has been checked.
 */
using UnityEngine;

public class TargetingClosest : TargetingBase 
{

	private float closest;
	private AICombat closestTarget;

    protected override void ProcessAllColliders(Collider[] colliders)
    {
        // Reset on every call, so an earlier scan's winner cannot carry over.
        closest = float.MaxValue;
        closestTarget = null;

        base.ProcessAllColliders(colliders);
    }

	protected override void ProcessRayHit(RaycastHit rayHit)
	{
		if (rayHit.distance < closest)
		{
			closest = rayHit.distance;
			// target stays null during the scan, so the base loop never breaks early.
			closestTarget = rayHit.collider.GetComponent<AICombat>();
		}
	}
	
	protected override void SelectTarget()
	{
		target = closestTarget;
	}
}
