/*
 * At wake, shows the level's title on the child Title label, and when clicked opens that level's
 * leaderboard.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour {

	[SerializeField]
	private LevelData levelData = null;

	private UILabel label;

	// Use this for initialization
	void Awake () {
		label = transform.Find("Title").GetComponent<UILabel>();
		label.text = levelData.title;
	}

	void OnClick() {
		SocialManager.Instance.ShowLeaderboardUI(levelData.LeaderboardID);
	}
}
