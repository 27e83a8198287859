/*
 * Shows the end-of-level dialog with the won or lost message when the matching message arrives. It
 * resets game speed, sets the label, sends OnShowEndGame down the hierarchy and plays the scale
 * tween forward. Start first plays the tween in reverse, and the tween's finish callback passes
 * control to EndGameButton.OnEndGame.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {
	[SerializeField] private string wonMessage, lostMessage;
	[SerializeField] private UILabel label;
	[SerializeField] private EndGameButton endGamebutton;
	private TweenScale tween;
	
	private void Start() {
		tween = GetComponent<TweenScale>();
		tween.Play( false );
		
		Messenger<string, int>.AddListener("LevelWon", OnWon);
		Messenger<string>.AddListener("LevelLost", OnLost);
		tween.AddOnFinished (endGamebutton.OnEndGame);
	}
	
	private void OnDestroy() {
		Messenger<string, int>.RemoveListener("LevelWon", OnWon);
		Messenger<string>.RemoveListener("LevelLost", OnLost);
	}
	
	private void OnWon( string levelName, int endingGold ) {
		ShowDialog(wonMessage);
		// Reports SceneManager's current gold amount as the score for GameManager's current level
		// name.
		SocialManager.Instance.ReportScore( SceneManager.Instance.GoldAmount, GameManager.Instance.LevelName );
	}
	
	private void OnLost( string levelName ) {
		ShowDialog(lostMessage);
	}
	
	private void ShowDialog( string msg ) {
		Messenger.Broadcast("GameSpeedReset");
        label.text = msg;
		BroadcastMessage("OnShowEndGame");
		tween.Play( true );
	}
}
