/*
 * Carries serialized prefab references and review-prompt settings for the inspector; its Awake
 * body is empty.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	[SerializeField]
	GameObject audioControllerPrefab;
	[SerializeField]
	GameObject globalManagersPrefab;
	[SerializeField]
	GameObject analyticsManagerPrefab;
	[SerializeField]
	int launchesBeforeAskReview;
	[SerializeField]
	float hoursBetweenAsks;

	void Awake() {
	}
}
