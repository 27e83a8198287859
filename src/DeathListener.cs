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

        // ClampForever keeps the death clip from looping, so it plays a single time and holds its
        // last frame.
        _animation.wrapMode = WrapMode.ClampForever;
        _animation.CrossFade(animation);
    }
}
