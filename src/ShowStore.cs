/*
 * On click, broadcasts OnDisplayStore, which StorePanel handles by sliding the store in.
 */
using UnityEngine;

public class ShowStore : MonoBehaviour {

	void OnClick() {
		Messenger.Broadcast("OnDisplayStore");
	}
}
