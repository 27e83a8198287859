/*
 * A persistent singleton that wraps GameCenterSingleton. It forwards authentication checks,
 * leaderboard display and score reports. Before passing level names on as leaderboard IDs, it
 * replaces their spaces with underscores. It also splits the single score-report result into
 * separate success and failure events for subscribers.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialManager : SingletonMonoBehaviour<SocialManager>
{
	public System.Action ReportScoreSuccessEvent;
	public System.Action ReportScoreFailEvent;

	#region "Init Singleton Functions --------"
	public static void CreateInstance()
	{
		// A host GameObject is made only when no instance exists, so calling this repeatedly never
		// creates a second manager.
		if (!SingletonMonoBehaviour<SocialManager>.DoesInstanceExist())
		{
			GameObject newSingleton = new GameObject("_SocialManager");
			newSingleton.AddComponent<SocialManager>();
			SingletonMonoBehaviour<SocialManager>.ActivateSingletonInstance();
		}
	}

	private void AwakeSingleton()
	{
		// Keeps the manager and its GameCenterSingleton subscription alive across scene loads.
		DontDestroyOnLoad(gameObject);

		GameCenterSingleton.Instance.Initialize();
		GameCenterSingleton.Instance.ReportScoreEvent += OnReportScoreEvent;
	}

	private void OnDestroy() {
		GameCenterSingleton.Instance.ReportScoreEvent -= OnReportScoreEvent;
	}
	#endregion

	public bool IsUserAuthenticated() {
		return GameCenterSingleton.Instance.IsUserAuthenticated();
	}

	public void ShowLeaderboardUI(string leaderboardID) {
		GameCenterSingleton.Instance.ShowLeaderboardUI(FormatLeaderboardID(leaderboardID), TimeScope.AllTime);
	}

	public void ReportScore(int score, string leaderboardID) {
		GameCenterSingleton.Instance.ReportScore(score, FormatLeaderboardID(leaderboardID));
	}

	private string FormatLeaderboardID(string leaderboardID) {
		// For example, "Ice Cave" becomes "Ice_Cave".
		return leaderboardID.Replace(" ", "_");
	}

	private void OnReportScoreEvent(bool success) {
		if(success) {
			// Each event is invoked only when something has subscribed to it.
			if(ReportScoreSuccessEvent != null) {
				ReportScoreSuccessEvent();
			}
		}
		else {
			if(ReportScoreFailEvent != null) {
				ReportScoreFailEvent();
			}
		}
	}
}
