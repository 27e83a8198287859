using UnityEngine;

/// <summary>
/// Empty behaviour; has no effect when attached.
/// </summary>
public class UIFadePopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
