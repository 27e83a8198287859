/*
 * Deals damage over time to one AICombat target. Initialize sets the damage, tick count and
 * spacing, and must run before Attack, which starts a coroutine that hits once per tick. When the
 * ticks run out, or OnKilled fires, the component raises DotFinished and removes itself.
 */
using UnityEngine;
using System.Collections;

public class DotDamager : MonoBehaviour 
{
    public event System.Action<DotDamager> DotFinished;

    public AICombat target;
    
    private int attack;
    private int ticks;
    private float duration;
    private float timeBetweenAttacks;
    private AttackType attackType;

    public void Initialize(int attack, int ticks, float duration, AttackType attackType)
    {
        this.attack = attack;
        this.ticks = ticks;
        this.duration = duration;
        this.attackType = attackType;

        // For example, 3 s over 6 ticks gives 0.5 s between hits. Zero ticks gives infinity or NaN
        // here, but the loop then never runs.
        timeBetweenAttacks = duration / ticks;
    }

    public void Attack(AICombat target)
    {
        this.target = target;
        StartCoroutine(hit());
    }

    private IEnumerator hit() 
    {
        while (ticks > 0) 
        {
            // The null attacker means the damage has no source fighter.
            target.Hit(attack, null, attackType);
            ticks--;
            // The first hit lands at once; after the last hit, one more wait passes before the
            // finish event.
            yield return new WaitForSeconds(timeBetweenAttacks);
        }

        fireDotFinished();
    }

    private void OnKilled(AIMeleeCombat target)
    {
        // Clearing ticks makes the loop condition false if it is checked again.
        ticks = 0;
        fireDotFinished();
    }

    private void fireDotFinished()
    {
        if (DotFinished != null) 
        {
            DotFinished(this);
        }

        // Destroys only this component, not its GameObject.
        Destroy(this);
    }
}
