/*
 * Drives one UI label: OnChangeLabel sets its text and plays its tween forward, and OnHideLabel
 * plays the tween in reverse.
 */
using UnityEngine;

public class LabelListener : MonoBehaviour
{
	private UITweener tween;
	private UILabel label;
	
	private void Start ()
	{
        tween = GetComponent<UITweener>();
		label = GetComponent<UILabel>();
	}
	
	private void OnChangeLabel(string msg)
	{
		label.text = msg;
        tween.Play(true);
	}
	
	private void OnHideLabel()
	{
	    tween.Play(false);
	}
}
