using UnityEngine;

/// <summary>
/// Clears the asset cache on click.
/// </summary>
public class UIClearCache : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		Caching.CleanCache();
		Debug.Log("Cache cleaned");
	} // function end
} // class end
