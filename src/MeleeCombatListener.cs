/*
 * Loops the melee clip when OnStartFighting reaches this object and crossfades back to idle on
 * OnFinishedFighting. Both messages come through SendMessage, not the base class's listened
 * message.
 */
using UnityEngine;

public class MeleeCombatListener : NextUnitListener 
{
    [SerializeField] private string animation;
    private Animation _animation;
	
    protected override void Start()
    {
        base.Start();
        _animation = GetComponentInChildren<Animation>();
    }

    private void OnStartFighting()
    {
        _animation.wrapMode = WrapMode.Loop;
        _animation.CrossFade(animation);
    }

    private void OnFinishedFighting()
    {
        _animation.CrossFade("idle");
    }
}
