using UnityEngine;

/// <summary>
/// Holds no logic; Start and Update are both empty.
/// </summary>
public class ScrollDescription : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
