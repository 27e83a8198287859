/*
 * Collects all UI tweens under this object at start and plays each one forward when EndTrailer is
 * broadcast.
 */
using UnityEngine;

public class EndTrailerListener : MonoBehaviour
{
    private UITweener[] tweens;

	private void Start ()
	{
	    tweens = GetComponentsInChildren<UITweener>();
		Messenger.AddListener("EndTrailer", OnEndTrailer);
	}
	
	private void OnEndTrailer()
	{
        foreach (var tween in tweens)
        {
            tween.Play(true);
        }
	}
}
