/*
 * Flashes its sprite while a wheel unit is selected and stops on UnitDeSelect. The alpha is
 * captured in Awake, so stopping restores the sprite's alpha from that moment rather than a fixed
 * value.
 */
using UnityEngine;

public class UnitHomeSlotFlash : MonoBehaviour
{	
	private UITweener[] tweens;
	private UISprite sprite;
	private float origAlpha;
	
	void OnEnable()
	{
		Messenger.AddListener("UnitDeSelect", WheelUnitDeSelected);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("UnitDeSelect", WheelUnitDeSelected);
	}
	
	void Awake()
	{
		tweens = GetComponents<UITweener>();
		sprite = GetComponent<UISprite>();
		origAlpha = sprite.alpha;
	}
	
	//only called by children
	void WheelUnitSelected(Transform unit)
	{
		foreach(UITweener tween in tweens){
			tween.Play(true);
		}
	}
	
	void WheelUnitDeSelected()
	{
		foreach(UITweener tween in tweens){
			tween.enabled = false;
			sprite.alpha = origAlpha;
		}
	}
}
