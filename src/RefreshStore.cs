/*
 * Restores store purchases and appends the result to the child label, keeping the label text found
 * at wake as the prefix.
 */
using UnityEngine;

public class RefreshStore : MonoBehaviour {

	[SerializeField]
	private RefreshStore restoreWindow;
	
	private UILabel label;
	private string originalText;
	private string successText = "Successfully restored.";
	private string failText = "There was a problem restoring purchases. \nPlease try again later. If the problem persists, contact support@studio.example";

	void Awake() {
		label = GetComponentInChildren<UILabel>();
		originalText = label.text;
	}

	public void Refresh() {
		// The handler unsubscribes itself once it has handled a result, so one Refresh leads to
		// one label update.
		StoreManager.TransactionsRestored += OnTransactionsRestored;
		StoreManager.Instance.RestorePurchases();
	}

	void OnTransactionsRestored(bool success) {
		StoreManager.TransactionsRestored -= OnTransactionsRestored;

		string status = success ? successText : failText;
		// Building from originalText each time means a repeated refresh replaces the earlier
		// status instead of stacking it.
		label.text = string.Format("{0}\n\n{1}", originalText, status);
	}
}
