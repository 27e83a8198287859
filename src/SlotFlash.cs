/*
 * Flashes a wheel slot while a unit is selected, but only while its sprite is named "empty space",
 * so occupied slots stay still. On deselect it disables the tweens and sets the sprite alpha to 1,
 * undoing a fade left partway.
 */
using UnityEngine;

public class SlotFlash : MonoBehaviour {
	
	UITweener[] tweens;
	UISprite sprite;
	
	void OnEnable()
	{
		Messenger<Transform>.AddListener("UnitSelect", OnUnitSelect);
		Messenger.AddListener("UnitDeSelect", OnUnitDeSelect);
	}
	
	void OnDisable()
	{
		Messenger<Transform>.RemoveListener("UnitSelect", OnUnitSelect);
		Messenger.RemoveListener("UnitDeSelect", OnUnitDeSelect);
	}
	
	void Awake()
	{
		tweens = GetComponents<UITweener>();
		sprite = GetComponent<UISprite>();
	}
	
	void OnUnitSelect(Transform unit)
	{
		if(sprite.spriteName == "empty space"){
			foreach(UITweener tween in tweens){
				tween.Play(true);
			}
		}
	}
	
	void OnUnitDeSelect()
	{
		if(sprite.spriteName == "empty space")
		{
			foreach(UITweener tween in tweens){
				tween.enabled = false;
				sprite.alpha = 1;
			}
		}
	}
}
