/*
 * Listens for store purchase messages for the Brown, Red, Gold and combined BrownRedGold items,
 * and downloads the matching asset bundles for each one. A set download fetches the Common bundle,
 * then the set's own bundle, then one bundle per level of that set. Each step waits for the
 * previous coroutine to finish, so the downloads run one at a time. The combined item runs the
 * three set downloads in turn, which requests Common three times. Listeners are added in Awake and
 * removed in OnDestroy with the same keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownloadBundle : MonoBehaviour {
	private void Awake() {
		AddListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Brown).ToString(), OnPurchasedBrown);
		AddListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Red).ToString(), OnPurchasedRed);
		AddListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Gold).ToString(), OnPurchasedGold);
		AddListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.BrownRedGold).ToString(), OnPurchasedPack1);
	}
	
	/// <summary>
	/// The message name is the fixed prefix plus the store id string. RemoveListener must build the
	/// same name, or the removal will not match.
	/// </summary>
	private void AddListener(string storeId, Callback handler) {
		Messenger.AddListener("StoreItemPurchased" + storeId, handler);
	}
	
	private void OnDestroy() {
		RemoveListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Brown).ToString(), OnPurchasedBrown);
		RemoveListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Red).ToString(), OnPurchasedRed);
		RemoveListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.Gold).ToString(), OnPurchasedGold);
		RemoveListener(LevelLookup.GetStoreIdForCode(LevelLookupTypes.BrownRedGold).ToString(), OnPurchasedPack1);
	}
	
	private void RemoveListener(string storeId, Callback handler) {
		Messenger.RemoveListener("StoreItemPurchased" + storeId, handler);
	}
	
	private void OnPurchasedBrown() {
		StartCoroutine(DownloadSet(LevelLookupTypes.Brown));
	}
	
	private void OnPurchasedRed() {
		StartCoroutine(DownloadSet(LevelLookupTypes.Red));
	}
	
	private void OnPurchasedGold() {
		StartCoroutine(DownloadSet(LevelLookupTypes.Gold));
	}
	
	private void OnPurchasedPack1() {
		StartCoroutine(DownloadPack1());
	}
	
	private IEnumerator DownloadPack1() {
		yield return StartCoroutine(DownloadSet(LevelLookupTypes.Brown));
		yield return StartCoroutine(DownloadSet(LevelLookupTypes.Red));
		yield return StartCoroutine(DownloadSet(LevelLookupTypes.Gold));
	}
	
	private IEnumerator DownloadSet( LevelLookupTypes set ) {
		yield return StartCoroutine( Download( "Common" ) );
		yield return StartCoroutine(Download(set.ToString()));
		
		// For a set whose level numbers are 3 and 4, this downloads "Level 3" and then "Level 4".
		int[] levels = LevelLookup.GetLevelNumbersForSet(set);
		
		for (int i = 0; i < levels.Length; i++) {
			yield return StartCoroutine( Download( "Level " + levels[i] ) );
		}
	}
	
	/// <summary>
	/// Uses the cache-aware loader with DownloadScenes.version, so a bundle already cached at that
	/// version is not fetched again. It checks isDone once per frame, logs any error without
	/// stopping the caller, and disposes the request either way.
	/// </summary>
	private IEnumerator Download(string fileName) {
		WWW www = WWW.LoadFromCacheOrDownload (DownloadScenes.GetURL(fileName), DownloadScenes.version);
		
		while (!www.isDone) {
			yield return null;
		}
		
		if (www.error != null)
		{
			Debug.LogError(www.error);
		}
		www.Dispose();
	}
}
