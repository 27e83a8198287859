/*
 * Loops the walk clip when OnStartMoving reaches this object and crossfades to idle on
 * OnFinishedMoving. UnitPathListener sends both messages.
 */
using UnityEngine;

public class UnitAnimateWalkListener : NextUnitListener 
{
    [SerializeField] private string animation;
    private Animation _animation;

    protected override void Start()
    {
        base.Start();
        _animation = GetComponentInChildren<Animation>();
    }

    private void OnStartMoving()
    {
        _animation.wrapMode = WrapMode.Loop;
        _animation.CrossFade(animation);
    }

    private void OnFinishedMoving()
    {
        _animation.CrossFade("idle");
    }
}
