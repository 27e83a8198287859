using UnityEngine;

public class DeathListener : NextUnitListener 
{
    [SerializeField] private string animation;
    private Animation _animation;
	
    protected override void Start()
    {
        base.Start();
        _animation = GetComponentInChildren<Animation>();
    }

    protected override void OnMessage()
    {
        base.OnMessage();

        // Once keeps the death clip from looping, so it plays a single time and stays ended.
        _animation.wrapMode = WrapMode.Once;
        _animation.CrossFade(animation);
    }
}
