/*
 * Loads the current level into the running scene additively, fetching asset bundles first unless
 * the level belongs to the "Green" set. The level name comes from GameManager and its set from
 * LevelLookup. A shared Common bundle is downloaded once, guarded by a GameManager flag, then the
 * set bundle and the level bundle, each with all assets loaded, before the scene loads and the
 * level bundle's main asset is instantiated. The progress bar shows whichever step is running, so
 * it restarts from zero at each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadDungeonScene : MonoBehaviour
{
	[SerializeField]
	private UISlider progressBar;
	
	private AssetBundle setAssetBundle;
	private AssetBundle levelAssetBundle;
	
	void Start()
	{
		// The coroutine is not started at all when no object carries the GlobalManager tag.
		GameObject globalManager = GameObject.FindGameObjectWithTag("GlobalManager");
		if(globalManager == null){
			return;
		}
		
		StartCoroutine(LoadLevel());
	}
	
	IEnumerator LoadLevel()
	{
		string levelName = GameManager.Instance.LevelName;
		string setName = LevelLookup.GetLevelTypeNameForLevelName(levelName);
		
		// A null set name means LevelLookup has no set for this level, so nothing is downloaded or
		// loaded.
		if(setName == null){
			Debug.LogError("Unknown set name for level name : " + levelName);
			yield break;
		}
		
		// Green levels skip every download and load the scene directly.
		if(setName == "Green"){
			yield return StartCoroutine(LoadLevelAsync(levelName));
			yield break;
		}
		
		// The flag is set only after a download without error, so a failed Common download is
		// tried again on the next load.
		if(!GameManager.Instance.HaveLoadedCommonAssetBundle){
			WWW commonDL = WWW.LoadFromCacheOrDownload(DownloadScenes.GetURL("Common"), DownloadScenes.version);
			while(!commonDL.isDone) {
				progressBar.value = commonDL.progress;
				yield return null;
			}
				
			if(commonDL.error != null) {
				Debug.LogError(commonDL.error + " for " + DownloadScenes.GetURL("Common"));
				commonDL.Dispose();
				yield break;
			}
			
			GameManager.Instance.HaveLoadedCommonAssetBundle = true;
		}
		
		// The set bundle and all its assets are loaded before the level bundle is requested, so
		// they are already in memory when the level bundle and scene load.
		WWW dependenciesDL = WWW.LoadFromCacheOrDownload(DownloadScenes.GetURL(setName), DownloadScenes.version);
		while(!dependenciesDL.isDone) {
			progressBar.value = dependenciesDL.progress;
			yield return null;
		}
		
		if(dependenciesDL.error != null) {
			Debug.LogError(dependenciesDL.error + " for " + DownloadScenes.GetURL(setName));
			dependenciesDL.Dispose();
			yield break;
		}
		
		setAssetBundle = dependenciesDL.assetBundle;
		setAssetBundle.LoadAll();
		
		WWW mainDL = WWW.LoadFromCacheOrDownload(DownloadScenes.GetURL(levelName), DownloadScenes.version);
		while(!mainDL.isDone) {
			progressBar.value = mainDL.progress;
			yield return null;
		}
		
		// On failure the set bundle is unloaded with false, keeping assets already loaded from it,
		// and its download is disposed before stopping.
		if(mainDL.error != null) {
			Debug.LogError(mainDL.error + " for " + DownloadScenes.GetURL(levelName));
			mainDL.Dispose();
			setAssetBundle.Unload(false);
			dependenciesDL.Dispose();
			yield break;
		}
		
		levelAssetBundle = mainDL.assetBundle;
		levelAssetBundle.LoadAll();
		
		// The scene load is awaited in full before the level bundle's main asset is instantiated.
		yield return StartCoroutine(LoadLevelAsync(levelName));
		
		Instantiate(mainDL.assetBundle.mainAsset);
		// Unload(false) releases bundle data while keeping objects already loaded from it,
		// including the instantiated main asset.
		levelAssetBundle.Unload(false);
		
		setAssetBundle.Unload(false);
		dependenciesDL.Dispose();
		mainDL.Dispose();
	}
	
	IEnumerator LoadLevelAsync(string levelName)
	{
		// An additive load keeps this loader's objects, progress bar included, alive while the
		// level loads.
		AsyncOperation async = Application.LoadLevelAdditiveAsync(levelName);
		while(!async.isDone) {
			progressBar.value = async.progress;
			yield return null;
		}
	}
	
	void OnDestroy()
	{
		// Unload(true) also destroys every asset loaded from the bundle.
		if(levelAssetBundle != null){
			levelAssetBundle.Unload(true);
			levelAssetBundle = null;
		}
		
		if(setAssetBundle != null){
			setAssetBundle.Unload(true);
			setAssetBundle = null;
		}
	}
}
