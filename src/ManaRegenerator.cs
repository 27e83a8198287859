/*
 * Once OnGameStart arrives, broadcasts a mana gain every delay seconds.
 */
using UnityEngine;

public class ManaRegenerator : MonoBehaviour {
	public int amountPerSecond = 5;
	public int delay = 5;

	void OnEnable() {
		Messenger.AddListener("OnGameStart", onGameStart);
	}

	void OnDisable() {
		Messenger.RemoveListener("OnGameStart", onGameStart);
	}

	void onGameStart() {
		if (amountPerSecond > 0) {
			InvokeRepeating("Regen", delay, delay);
		}
	}

	void Regen() {
		// Scaling by the interval keeps the rate at amountPerSecond: 5 per second with a 5-second
		// delay sends 25 on each tick.
		Messenger<int>.Broadcast("ManaChanged", amountPerSecond * delay);
	}
}
