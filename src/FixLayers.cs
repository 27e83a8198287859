/*
 * Assigns layers on the first Update: the whole hierarchy goes to mainLayer, then the listed
 * objects go to the LOD0 and LOD1 layers.
 */
using UnityEngine;

// This simply sets the layers once and removes itself
public class FixLayers : MonoBehaviour 
{    
	public string mainLayer;
    public Transform[] lod0;
    public Transform[] lod1;

	void Update () 
	{
		int lod0Int = LayerMask.NameToLayer("LOD0");
		int lod1Int = LayerMask.NameToLayer("LOD1");

		// The recursive pass runs first, so the LOD assignments below override it for their
		// objects.
		transform.SetLayerRecursively( LayerMask.NameToLayer(mainLayer));        
		foreach(var item in lod0) {
			item.gameObject.layer = lod0Int;
		}

		foreach(var item in lod1) {
			item.gameObject.layer = lod1Int;
		}

		// Removes only this component, so the work happens on a single frame.
		Destroy(this);
    }
}
