/*
 * Leaderboard button for the current level that is active only on iPhone. If poll is set,
 * availability is rechecked every second; otherwise it is checked once when OnShowEndGame arrives.
 * Until a check passes, clicks do nothing.
 */
using UnityEngine;

public class ShowLeaderboard : MonoBehaviour
{
	[SerializeField]
	private UISprite icon;
	[SerializeField]
	private UILabel label;
	[SerializeField]
	private bool poll = false;

	private bool canShowLeaderboards = false;
	private Color origLabelColor;

	void Awake() {
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () {
		// Saves the label's starting colour so it can be restored after being greyed out.
		if(label != null) origLabelColor = label.color;

		if(poll) {
			InvokeRepeating("CheckAuthenticated", 0f, 1f);
		}
	}
	
	private void OnClick() {
		if(canShowLeaderboards) {
			SocialManager.Instance.ShowLeaderboardUI(GameManager.Instance.LevelName);
			
		}
	}

	private void OnShowEndGame() {
		CheckAuthenticated();
	}

	private void CheckAuthenticated() {
		// Tutorial levels never allow leaderboards, even for an authenticated user.
		canShowLeaderboards = !GameManager.Instance.IsTutorialLevel && SocialManager.Instance.IsUserAuthenticated();
		if(canShowLeaderboards) {
			icon.color = Color.white;
			if(label != null) {
				label.color = origLabelColor;
			}
		}
		else {
			// The icon and the optional label are greyed together to show the button is disabled.
			icon.color = Color.gray;
			if(label != null) {
				label.color = Color.gray;
			}
		}
	}
}
