/*
 * Switches a model between levels of detail by distance from the camera. Children tagged LOD0 to
 * LODn form groups, one more group than there are thresholds, and at most one group is shown at a
 * time. Each frame, the squared camera distance picks the first threshold it falls below, or the
 * last group when it passes them all. OnSpawned, also called from Start, picks the camera and
 * starts from the last group.
 */
using UnityEngine;
using System.Collections.Generic;

public class LODManager : MonoBehaviour 
{    
    private float d;

    /// <summary>
    /// Compared with the squared camera distance, so each entry is a distance squared.
    /// </summary>
    [SerializeField]
    private float[] distances;

	[SerializeField]
	private Transform mainCam;

	private List<Transform[]> models;
    private int currentLOD;	
    private int distanceCount;
	private Transform _mainCamTransform;
    private Transform _transform;
	
	void Awake () 
	{
		_transform = transform;
		
		models = new List<Transform[]>();

        // Builds distances.Length + 1 groups; for example, two thresholds give LOD0, LOD1 and
        // LOD2.
        for (int i = 0; i < distances.Length + 1; i++) 
		{
			Transform[] lod = gameObject.GetComponentsInChildrenWithTag<Transform>("LOD" + i);
			models.Add(lod);
	    }

		HideModels();

		distanceCount = distances.Length;		
		// Starts at the last index, the group beyond every threshold.
		currentLOD = distanceCount;
	}

    void Start()
    {
        OnSpawned();    
    }

	void OnSpawned()
	{		
		SetMainCamTransform();
		HideModels();
		
		currentLOD = distanceCount;
		// SetLOD hides and then shows the same group, so the last group ends up active.
		SetLOD(currentLOD);
	}

	private void HideModels()
	{
		for (int i = 0; i < models.Count; i++)
		{
			SetTransformsActive(models[i], false);			
		}		
	}

	private void SetMainCamTransform()
	{
		if ( mainCam != null) {
			_mainCamTransform = mainCam;
		} else {
			// If neither camera is available, _mainCamTransform keeps whatever value it held
			// before.
			if ( mainCam == null && Camera.main != null) {
				_mainCamTransform = Camera.main.transform;
			}
		}
	}

	void Update () 
	{             
		// Squared distance avoids a square root; for example, 20 units away gives 400.
		d = (_mainCamTransform.position - _transform.position).sqrMagnitude;

		int idx = distanceCount;

		// For example, with thresholds {100, 900}, a d of 400 selects LOD1 and a d of 1000 falls
		// through to LOD2.
		for (int i = 0; i < distanceCount; i++) {
			if ( d < distances[i])
			{                
				idx = i;
				break;
			}
		}
		
		// GameObjects are toggled only when the chosen group changes.
		if ( idx != currentLOD )
		{
			SetLOD( idx );
		}
	}

	private void SetLOD(int newIdx)
	{		
		// Hides the current group before showing the new one; currentLOD must be a valid index.
		SetTransformsActive( models[currentLOD], false);
		SetTransformsActive( models[newIdx], true);

		currentLOD = newIdx;
	}

	private void SetTransformsActive(Transform[] transforms, bool makeActive)
	{
		for (int i = 0; i < transforms.Length; i++)
		{
			transforms[i].gameObject.SetActive(makeActive);
		}
	}

	public void SetMainCamera(Transform cam)
	{
		// Takes effect only at the next OnSpawned, which reads mainCam.
		mainCam = cam;
	}


}
