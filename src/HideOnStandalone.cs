/*
 * Turns its object off on wake, and again in any frame where it is active.
 */
using UnityEngine;

public class HideOnStandalone : MonoBehaviour {
	void Awake() {
		this.gameObject.SetActive(false);
	}
	void Update () {
		this.gameObject.SetActive(false);
	}
}
