/*
 * Singleton store with billing switched off. Setup marks purchases unavailable, so Purchase
 * returns false. CheckStoreItemAvailable returns true and CheckStoreItemInfo returns null. Awake
 * subscribes the instance to the CheckStoreItemInfo message.
 */
using UnityEngine;
using System;

public class StoreManager : MonoBehaviour {
  private bool restoringTransactions = false;
  public static event Action<bool> TransactionsRestored;

  public static StoreManager Instance { get; private set; }
  public bool CanMakePurchases { get; private set; }

  #region Unity methods
  void Awake() {
    // The first instance keeps the role; later ones return before subscribing or setting
    // CanMakePurchases.
    if (Instance != null) {
      return;
    }
    
    Instance = this;
    Messenger<string>.AddListener("CheckStoreItemInfo", OnCheckStoreItemInfo);
    HookupUnibiller();
	}
	
  private void HookupUnibiller() { 
    Debug.Log("demo build");
      CanMakePurchases = false;
  }

	public void RestorePurchases() {
	}

	/// <summary>
	/// Returns CanMakePurchases, which only HookupUnibiller sets, to false.
	/// </summary>
	public bool Purchase(string id) {
    if ( CanMakePurchases) {
		  return true;
	  } else {
		  return false;
	  }
	}


  private void OnBillerReady(UnibillState state) {
	}

	void OnLevelWasLoaded(int level) {
	}
	
 
    void BroadcastBillerReady() {
    }

   void OnTransactionsRestored(bool success) {		
    }
  
	void OnPurchased(PurchasableItem item) {
	}
	
	void OnCancelled(PurchasableItem item) {
	}
	
  void OnFailed(PurchasableItem item) {
  }
	#endregion
	#region public methods
	public bool CheckStoreItemAvailable(string id) {
    return true;
	} 

  public PurchasableItem CheckStoreItemInfo(string id) {
  	return null;
  }

  private void OnCheckStoreItemInfo(string id) {
 }
  #endregion
}
