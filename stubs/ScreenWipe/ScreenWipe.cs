// Stand-in for the ScreenWipe script (replacement: nothing is drawn; a cross fade just takes its time).
using System.Collections;
using UnityEngine;

public class ScreenWipe {
	public static readonly ScreenWipe use = new ScreenWipe();

	// Fades from the cameras in cams1 to cam2: cam2 is switched on at once and the wipe lasts
	// time seconds; the caller switches cams1 off afterwards.
	public IEnumerator CrossFadePro(Camera[] cams1, Camera cam2, float time) {
		cam2.enabled = true;
		cam2.gameObject.SetActive(true);
		for (float t = 0f; t < time; t += Time.deltaTime) yield return null;
	}
}
