/*
 * Hides its own object as soon as it wakes. A click sends an Upsight content request for
 * "more_games", and HandleContentDismissedEvent preloads that same content.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {
    private void Awake() {
        gameObject.SetActive(false);
	}

	private void HandleContentDismissedEvent (string arg1, string arg2)
	{
		Upsight.preloadContentRequest("more_games");
	}

	private void OnDestroy() {
	}

	private void OnClick()
	{
		Upsight.sendContentRequest("more_games", true);
	}
}
