/*
 * On click, shows the restore window's panel and then starts its purchase restore.
 */
using UnityEngine;

public class RefreshStoreButton : MonoBehaviour {

	[SerializeField]
	private RefreshStore restoreWindow;
	
	void OnClick() {
		UIWindow.Show(restoreWindow.GetComponent<UIPanel>());
		restoreWindow.Refresh();
	}
}
