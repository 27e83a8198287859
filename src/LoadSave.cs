/*
 * Drives one storage button that restores or saves the unit selection on the wheel, keyed in
 * AISPlayerPrefs by storageName. Three child background sprites show the locked, empty or full
 * look. The SaveSelect and SaveDeSelect broadcasts switch every instance between saving and normal
 * mode. In saving mode a click stores the SelectionMenu's slots; otherwise it broadcasts each
 * stored unit name with its slot index as LoadFromStorage for UnitConfigHolder to place.
 */
using UnityEngine;
using System.Collections;

public class LoadSave : MonoBehaviour {
	
	public enum LoadSaveState {
		None,
		Loading,
		Saving,
	}
	
	[SerializeField]
	private SelectionMenu selectionMenu;
	[SerializeField]
	private string storageName;
	
	private UISprite emptySprite;
	private UISprite fullSprite;
	private UISprite lockSprite;
	private Transform _transform;
	
	private LoadSaveState state;
	/// <summary>
	/// Starts true, so clicks are ignored and the lock sprite shows until StorageUnlocked(true)
	/// arrives.
	/// </summary>
	private bool isLocked = true;
	
	void Awake()
	{
		_transform = transform;
		state = LoadSaveState.None;
		
		// Sprites are matched by exact GameObject name; a missing one leaves its field null.
		UISprite[] sprites = GetComponentsInChildren<UISprite>();
		foreach(UISprite sprite in sprites){
			if(sprite.name == "Background empty"){
				emptySprite = sprite;
			}
			
			if(sprite.name == "Background full"){
				fullSprite = sprite;
			}
			
			if(sprite.name == "Background locked"){
				lockSprite = sprite;
			}
		}
	}
	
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
	
	/// <summary>
	/// Refreshes the sprites at once so the new lock state shows.
	/// </summary>
	void StorageUnlocked(bool unlocked)
	{
		isLocked = !unlocked;
		SetLockedStoreItemSprite();
	}
	
	void OnSaveSelect()
	{
		state = LoadSaveState.Saving;
	}
	
	void OnSaveDeSelect() {
		state = LoadSaveState.None;
	}
	
	void Start()
	{
		SetLockedStoreItemSprite();
	}
	
	void SetFullOrEmptySprite()
	{
		if(!isLocked){
			if(AISPlayerPrefs.HasKey(storageName)){
				SetSpritesForFull();
			}else{
				SetSpritesForEmpty();
			}
		}
	}
	
	void SetLockedStoreItemSprite()
	{
		if(isLocked){
			SetSpritesForLocked();
		}else{
			SetFullOrEmptySprite();
		}
	}
	
	void OnClick()
	{
		if(isLocked){
			return;
		}
		
		// Loading is set before Load, which puts the state back to None after the entries are
		// broadcast.
		if(state == LoadSaveState.None){
			state = LoadSaveState.Loading;
			Load();
		}else if(state == LoadSaveState.Saving){
			state = LoadSaveState.Saving;
			Save();
			// Returns every storage button, this one included, to normal mode and stops
			// LoadSaveFlash.
			Messenger.Broadcast("SaveDeSelect");
		}else{
			
		}
	}
	
	void SetSpritesForFull()
	{
		emptySprite.enabled = false;
		fullSprite.enabled = true;
		lockSprite.enabled = false;
	}
	
	void SetSpritesForEmpty()
	{
		emptySprite.enabled = true;
		fullSprite.enabled = false;
		lockSprite.enabled = false;
	}
	
	void SetSpritesForLocked()
	{
		emptySprite.enabled = false;
		fullSprite.enabled = false;
		lockSprite.enabled = true;
	}
	
	void ResetState()
	{
		state = LoadSaveState.None;
	}
	
	void Load()
	{
		// A storage slot never saved has no key, so nothing is broadcast.
		if(!AISPlayerPrefs.HasKey(storageName)){
			return;
		}
		
		IDictionary data = AISPlayerPrefs.GetDictionary(storageName);
		foreach(DictionaryEntry entry in data){
			string unitName = entry.Value as string;
			// The key goes through ToString, so int.Parse works whatever type the stored key is
			// read back as, provided its text is an integer.
			int slot = int.Parse(entry.Key.ToString());
			Messenger<string,int>.Broadcast("LoadFromStorage", unitName, slot);
		}
		ResetState();
	}
	
	void Save()
	{
		if(isLocked){
			return;
		}
		
		SaveSelections(selectionMenu, storageName);
		ResetState();
	}
	
	/// <summary>
	/// Maps each wheel slot index to its config's name, with an empty string for an empty slot:
	/// configs [null, A, null] become {0:"", 1:"A", 2:""}. Data is written and the full sprite
	/// shown only when at least one slot holds a config, so saving an all-empty wheel leaves stored
	/// data untouched.
	/// </summary>
	void SaveSelections(SelectionMenu selectionMenu, string storageName)
	{
		Hashtable data = new Hashtable();
		
		bool onWheel = false;
		// Each read of SelectionConfigs rebuilds the array from the slots.
		for(int i = 0; i < selectionMenu.SelectionConfigs.Length; i++){
			BaseConfig config = selectionMenu.SelectionConfigs[i];
			string name;
			if(config == null){
				name = string.Empty;
			}else{
				name = config.name;
				onWheel = true;
			}
			
			data.Add(i, name);
		}
		
		if(onWheel){
			AISPlayerPrefs.SetDictionary(storageName, data);
			AISPlayerPrefs.Save();
			SetSpritesForFull();
		}
	}
}
