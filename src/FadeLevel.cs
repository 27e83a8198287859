/*
 * Broadcasts "LevelStartFade" once, when this object starts.
 */
using UnityEngine;

public class FadeLevel : MonoBehaviour
{
	void Start()
	{
		Messenger.Broadcast("LevelStartFade");
	}
}
