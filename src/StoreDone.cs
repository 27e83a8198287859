/*
 * On click, broadcasts OnHideStore, which StorePanel handles by sliding the store out.
 */
using UnityEngine;

public class StoreDone : MonoBehaviour {
	void OnClick() {
		Messenger.Broadcast("OnHideStore");
	}
}
