/*
 * A replay button. In Awake it destroys itself on tutorial levels; otherwise it shows only the
 * icon for the current level's dungeon set. Clicking it replays the current level.
 */
using UnityEngine;

public class PlayAgain : MonoBehaviour {
	[SerializeField] private UISprite iconBorder;	
	[SerializeField] private UISprite iconSwynholt;
	[SerializeField] private UISprite iconBarrowhaven;
	[SerializeField] private UISprite iconRedkeep;
	[SerializeField] private UISprite iconLormoor;	
	private bool isTutorial;

	
	private void Awake() { 
		if ( GameManager.Instance.IsTutorialLevel ) {
			Destroy( gameObject );
			return;
		}
		// The dungeonSet string has to match one of the case labels exactly, including spaces and
		// capital letters.
		LevelData levelData = GameManager.Instance.LevelsMetaData.GetLevelData( GameManager.Instance.LevelName );
		iconSwynholt.enabled = false;
		iconBarrowhaven.enabled = false;
		iconRedkeep.enabled = false;
		iconLormoor.enabled = false;
		switch( levelData.dungeonSet ) {
		case "Swynholt":
			iconSwynholt.enabled = true;
			break;
		case "Barrowhaven":
			iconBarrowhaven.enabled = true;
			break;
		case "Redkeep Crypt":
			iconRedkeep.enabled = true;
			break;
		case "Lormoor Catacomb":
			iconLormoor.enabled = true;
			break;
		// With an unknown set, all four set icons stay hidden, the border is hidden as well, and
		// an error is logged.
		default:
			iconBorder.enabled = false;
			Debug.LogError("In PlayAgain Start(): Unknown dungeonSet: " + levelData.dungeonSet);
			break;
		}
	}
	
	private void OnClick () {
		GameManager.Instance.ReplayCurrentLevel();
	}
}
