/*
 * Ranged unit firing loop. After the listened message and a fifth of volleyDelay, each round plays
 * the attack clip once, waits missileDelay, and fires a pooled missile at the target, then waits
 * volleyDelay before the next round. OnFinishedFighting ends the loop and returns to idle.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class RangeCombatListener : NextUnitListener
{
    [SerializeField] private Transform missilePrefab;
    [SerializeField] private Transform target;
    [SerializeField] private string animation;
    [SerializeField] private float volleyDelay;
    [SerializeField] private float missileDelay;
    
    private Animation _animation;
    private bool loop;

    protected override void Start()
    {
        base.Start();
        _animation = GetComponentInChildren<Animation>();
    }
    
    protected override void OnMessage()
    {
        base.OnMessage();
        OnStartFighting();
    }

    private void OnStartFighting()
    {
        loop = true;
        StartCoroutine(Shoot());
    }

	private IEnumerator Shoot()
	{
        yield return new WaitForSeconds(volleyDelay / 5f);
        // loop is checked only between rounds, so a round already under way still fires its
        // missile after OnFinishedFighting.
        while (loop)
        {
            _animation.wrapMode = WrapMode.Once;
            _animation.CrossFade(animation);
            yield return new WaitForSeconds(missileDelay);
            FireAmmo();
            yield return new WaitForSeconds(volleyDelay);
        }
	}
	
	private void FireAmmo()
	{
	    const string poolName = "effects";
        var middle = transform.position;
        // The missile starts at this unit's position, raised to the height of its collider's
        // centre, so the object needs a collider.
        middle.y = collider.bounds.center.y;
	    var clone = PoolManager.Pools[poolName].Spawn(missilePrefab, middle, transform.rotation);
		clone.SendMessage("OnRangeAttack", target);
	}

    private void OnFinishedFighting()
    {
        loop = false;
        _animation.CrossFade("idle");
    }
}
