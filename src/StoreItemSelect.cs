/*
 * Buys a fixed, inspector-set store item on click; its collider is enabled only while the last
 * OnBillerReady said purchases are possible.
 */
using UnityEngine;

public class StoreItemSelect : MonoBehaviour {

	[SerializeField]
	private string storeItemId;
	
	// Use this for initialization
	void Start () {
	}

	void OnEnable() {
		// Because it listens only while enabled, it misses readiness messages sent while disabled.
		Messenger<bool>.AddListener("OnBillerReady", OnBillerReady);
	}

	void OnDisable() {
		Messenger<bool>.RemoveListener("OnBillerReady", OnBillerReady);
	}

	void OnBillerReady(bool canMakePurchases) {
		collider.enabled = canMakePurchases;
	}

	void OnClick() {
		bool success = StoreManager.Instance.Purchase(storeItemId);
	}
}
