using UnityEngine;

public class ResetPurchases : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Restores earlier purchases; no result is shown here, unlike RefreshStore.
	/// </summary>
	void OnClick () {
		StoreManager.Instance.RestorePurchases();
	}
}
