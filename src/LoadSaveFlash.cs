/*
 * Flashes a storage panel while save mode is on: SaveSelect starts every UITweener on the object,
 * and SaveDeSelect disables them and sets the panel alpha back to 1, so a fade stopped partway
 * does not stay.
 */
using UnityEngine;

public class LoadSaveFlash : MonoBehaviour {
	
	private UITweener[] tweens;
	private UIPanel panel;
	
	void OnEnable()
	{
		Messenger.AddListener("SaveSelect", OnSaveSelect);
		Messenger.AddListener("SaveDeSelect", OnSaveDeSelect);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("SaveSelect", OnSaveSelect);
		Messenger.RemoveListener("SaveDeSelect", OnSaveDeSelect);
	}
	
	void Awake()
	{
		panel = GetComponent<UIPanel>();
		tweens = GetComponents<UITweener>();
	}
	
	void OnSaveSelect()
	{
		foreach(UITweener tween in tweens){
			tween.Play(true);
		}
	}
	
	void OnSaveDeSelect()
	{
		foreach(UITweener tween in tweens){
			tween.enabled = false;
		}
		
		panel.alpha = 1;
	}
}
