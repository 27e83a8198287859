/*
 * A speed button. Pressing swaps the pressed and unpressed children, and a click broadcasts
 * GameSpeedIncrease or GameSpeedDecrease by direction, unless TimeHandler last reported the speed
 * at that end of its range. The limit flags come only from TimeHandler.GameSpeedChanged, so until
 * its first event both are false and every click broadcasts.
 */
using UnityEngine;

public class UIChangeGameSpeed : MonoBehaviour {

	public enum GameSpeedDirection {
		Slower = 0,
		Faster = 1
	} // enum end

	[SerializeField]
	private GameSpeedDirection direction;	
	[UnityEngine.SerializeField] private GameObject pressedGO;
	[UnityEngine.SerializeField] private GameObject unPressedGO;

	private bool _isLowestSpeed;
	private bool _isHighestSpeed;

	void Start() {
		TimeHandler.GameSpeedChanged += OnGameSpeedChanged;
		NGUITools.SetActiveChildren(pressedGO, false);
	} // function end

	void OnDestroy() {
		TimeHandler.GameSpeedChanged -= OnGameSpeedChanged;
	} // function end

	void OnPress(bool pressed) {	
		NGUITools.SetActiveChildren(unPressedGO, !pressed);
		NGUITools.SetActiveChildren(pressedGO, pressed);
	} // function end

	void OnClick() {
		if(direction == GameSpeedDirection.Faster) {
			if(!_isHighestSpeed) {
				Messenger.Broadcast("GameSpeedIncrease");			
			} // if end
		} else {
			if(!_isLowestSpeed) {
				Messenger.Broadcast("GameSpeedDecrease");
			} // if end
		} // if else	
	} // function end

	void OnGameSpeedChanged(bool isLowestSpeed, bool isHighestSpeed) {
		_isLowestSpeed = isLowestSpeed;
		_isHighestSpeed = isHighestSpeed;
	} // function end
} // Type end
