/*
 * Holds prefab references and a selection name, and its Awake runs nothing.
 */
using UnityEngine;

public class RedirectToInitial : MonoBehaviour {

	[SerializeField]
	private Transform[] prefabs;

	[SerializeField]
	private string selectionName = "Selection";

	// Use this for initialization
	void Awake () {
	
	}
}
