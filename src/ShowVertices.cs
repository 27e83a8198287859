/*
 * Also runs in edit mode. While show is set, it places a prefab handle at each vertex of the
 * skinned mesh, and when show is cleared it destroys them all.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ShowVertices : MonoBehaviour
{
	[SerializeField]
	private Transform pointPrefab = null;

	private Mesh mesh;
	private List<Transform> vertHandles;
	[SerializeField]
	private bool show = false;

	void OnEnable() {
		mesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
		// Handles made before a disable stay known, so they are not made twice.
		if (vertHandles == null) vertHandles = new List<Transform>();
	}

	void Update () {
		// Handles are built only when none exist, so leaving show on does not duplicate them; each
		// one is parented here and uses its vertex as its local position.
		if(show && vertHandles.Count == 0) {
			int i = 0;
			foreach(Vector3 each in mesh.vertices) {
				Transform go = Instantiate(pointPrefab, Vector3.zero, Quaternion.identity) as Transform;
				go.parent = transform;
				go.localPosition = each;
				go.name = "VertHandle_"+i;
				vertHandles.Add(go);
				i++;
			}
		}

		if(!show && vertHandles.Count > 0) {
			foreach(Transform go in vertHandles) {
				// DestroyImmediate is used because Destroy cannot be used in edit mode.
				DestroyImmediate(go.gameObject);
			}
			vertHandles.Clear();
		}
	}
}
