/*
 * Publishes its transform as the shared parent for dragged units; the last instance to Awake wins.
 */
using UnityEngine;

public class UnitDragDropRoot : MonoBehaviour {
	public static Transform root;
	
	void Awake(){
		root = transform;
	}
}
