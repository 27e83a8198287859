using UnityEngine;

/// <summary>
/// Caches child colliders at Start and disables them again every frame, so any re-enabling lasts at
/// most one frame.
/// </summary>
public class DemoDisable : MonoBehaviour {
	
	private Collider[] colliders;

	void Start()
	{
		colliders = GetComponentsInChildren<Collider>();
		DisableColliders();
	}
	
	void Update()
	{
		DisableColliders();
	}
	
	void DisableColliders()
	{
		for (int i = 0; i < colliders.Length; i++) {
			colliders[i].enabled = false;
		}
	}
}
