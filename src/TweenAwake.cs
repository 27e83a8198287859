/*
 * Shrinks this object to almost zero scale on Awake, leaving it near-invisible until it is scaled
 * up again.
 */
using UnityEngine;

public class TweenAwake : MonoBehaviour
{
	private void Awake ()
	{
        transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
	}
}
