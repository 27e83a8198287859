/*
 * When the game manager's StartWithDungeonsDisplayed is set, sends "Show" to this object after the
 * delay in seconds (0.5 by default), which a ShowWindow on it handles as it would a click.
 */
using UnityEngine;

public class StartWithDungeons : MonoBehaviour {
    [SerializeField] private float delay = 0.5f;

	private void Start() {
		if(GameManager.Instance.StartWithDungeonsDisplayed) {
			Invoke ("Click", delay);
		}
	}

	private void Click() {
		SendMessage("Show");
	}
}
