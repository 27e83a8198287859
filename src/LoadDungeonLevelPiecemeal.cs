/*
 * Activates the listed parts one at a time, half a second apart, so with four parts the last one
 * turns on 1.5 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class LoadDungeonLevelPiecemeal : MonoBehaviour {
	[SerializeField]
	GameObject[] parts;

	float awakeTime;
	void Awake() {
		awakeTime = Time.time;
	}

	void Start() {
		StartCoroutine(ActivateParts());
	}

	IEnumerator ActivateParts() {
		int idx = 0;
		while (idx < parts.Length) {
			parts[idx].SetActive(true);
			idx++;
			yield return new WaitForSeconds(0.5f);
		}
	}
}
