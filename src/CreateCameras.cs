using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "CreateModelCameras", this builds two child cameras that split the main camera's view range
/// at crossoverDistance, then removes itself. Each camera draws its own LOD layer plus walls and
/// ceiling. For example, with near 0.3, far 1000 and crossover 50, LOD0 covers 0.3–60 and LOD1
/// covers 50–1000.
/// </summary>
public class CreateCameras : MonoBehaviour {
	
	[SerializeField]
	private float crossoverDistance;
	
	private CameraController controller;
	
	void OnEnable()
	{
		Messenger<Camera>.AddListener("CreateModelCameras", OnCreateModelCameras);
	}
	
	void OnDisable()
	{
		Messenger<Camera>.RemoveListener("CreateModelCameras", OnCreateModelCameras);
	}
	
	void OnCreateModelCameras(Camera mainCam){
		List<NearFar> nearFarList = new List<NearFar>();
		nearFarList.Add(new NearFar(mainCam.nearClipPlane, crossoverDistance+10));
		nearFarList.Add(new NearFar(crossoverDistance, mainCam.farClipPlane));
		
		for (int i = 0; i < nearFarList.Count; i++) 
		{
			GameObject go = new GameObject("Camera LOD" + i);
			Camera cam = go.AddComponent<Camera>();
			// Clearing only depth lets the nearer camera draw over the farther one's image.
			cam.clearFlags = CameraClearFlags.Depth;
			
			// walls and ceiling are visible in every LOD camera
			cam.cullingMask = (1 << LayerMask.NameToLayer("LOD"+i))
				| 1 << LayerMask.NameToLayer("Wall")
				| 1 << LayerMask.NameToLayer("Ceiling");
			
			cam.fieldOfView = mainCam.fieldOfView;
			cam.depth = mainCam.depth;
			cam.hdr = mainCam.hdr;
			
			NearFar nearFar = nearFarList[i];
			cam.farClipPlane = nearFar.far;
			cam.nearClipPlane = nearFar.near;
            // The lower depth renders first. LOD1 at -1 is drawn behind LOD0 at 0.
            cam.depth = -i;
			
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
        
		mainCam.enabled = !mainCam.enabled;
		mainCam.enabled = !mainCam.enabled;
		
		Destroy(this);
	}
	
	private class NearFar{
		public float near;
		public float far;
		
		public NearFar(float n, float f){
			near = n;
			far = f;
		}
	}
}
