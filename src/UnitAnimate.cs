/*
 * Cycles through clips with the down and up arrow keys, cross-fading to the chosen clip and
 * looping it. No clip is played until the first key press.
 */
using UnityEngine;

public class UnitAnimate : MonoBehaviour 
{
    public AnimationClip[] clips;
    private Animation anim;
		
    private int idx = 0;

    void Start()
    {
        anim = GetComponent<Animation>();
    }

	void Update()
	{
	    if (Input.GetKeyDown("down"))
	    {
	        idx++;
	        // The index wraps both ways: past the last clip it returns to 0, and below 0 it goes
	        // to the last clip.
	        if (idx == clips.Length)
	        {
	        	idx = 0;
	        }
			anim.wrapMode = WrapMode.Loop;
	        anim.CrossFade(clips[idx].name);
	    }
		if (Input.GetKeyDown("up"))
		{
			idx--;
			if (idx == -1){
				idx = clips.Length-1;
			}
			anim.wrapMode = WrapMode.Loop;
			anim.CrossFade(clips[idx].name);
		}
	}
}
