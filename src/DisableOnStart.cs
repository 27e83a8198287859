/*
 * Deactivates its own GameObject as soon as Start runs, after Awake and OnEnable.
 */
using UnityEngine;

public class DisableOnStart : MonoBehaviour {
	private void Start () {
		this.gameObject.SetActive(false);
	}
}
