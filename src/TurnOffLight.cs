using UnityEngine;

///<summary>
/// some models come with a light component
/// if we use multiple models in the scene, the light can
/// get intensified.
/// For now, we'll just disable lights we inherited from other game objects
/// </summary>
public class TurnOffLight : MonoBehaviour {

	void Start () {
		// inherited light fighting our lighting scheme
		Light[] lights = GetComponentsInChildren<Light>();
  
		foreach (Light l in lights)
		    l.enabled = false;
	}

}
