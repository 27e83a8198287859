/*
 * A leaderboard button that exists only on iPhone. On other platforms it deactivates itself at
 * wake. On iPhone it asks SocialManager every second whether the user is authenticated, showing a
 * white icon when signed in and a grey icon otherwise, and it ignores clicks until a check
 * succeeds.
 */
using UnityEngine;

public class LeaderboardBtn : MonoBehaviour
{
	//window we want to show
	[SerializeField]
	private UIPanel panel = null;
	[SerializeField]
	private UISprite icon = null;
	
	private bool canShowLeaderboards = false;

	void Awake() {
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			InvokeRepeating("CheckAuthenticated", 0f, 1f);
		}
	}
	
	void CheckAuthenticated() {
		if(SocialManager.Instance.IsUserAuthenticated()) {
			canShowLeaderboards = true;
			icon.color = Color.white;
		}
		else {
			canShowLeaderboards = false;
			icon.color = Color.grey;
		}
	}

	private void OnClick() {
		if(canShowLeaderboards) UIWindow.Show(panel);
	}

}
