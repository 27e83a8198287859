/*
 * Turns on every Behaviour component on its own GameObject, including itself, in Start.
 */
using UnityEngine;

public class EnableOnStart : MonoBehaviour {
	private void Start () {
		Behaviour[] list = this.GetComponents<Behaviour>();
		
		foreach (Behaviour b in list) {
			b.enabled = true;
		}
	}
}
