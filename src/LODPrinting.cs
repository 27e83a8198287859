using UnityEngine;

/// <summary>
/// Only fetches the LODGroup; nothing is printed.
/// </summary>
public class LODPrinting : MonoBehaviour
{
    private LODGroup lod;

	// Use this for initialization
	void Start ()
    {
        lod = GetComponent<LODGroup> ();
	}	
}
