/*
 * Shows the squared distance between the main camera and unit in a label, recomputed every frame
 * and on a button press, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FindDistance : MonoBehaviour {

	public Transform unit;
	public float distance;

	void OnGUI ()
	{
		if (GUI.Button (new Rect (20, 40, 80, 20), "Calculate"))
			distance = CalcDistance ();
		GUI.Label (new Rect (40, 60, 100, 40), "Distance is " + distance);
	}

	// Update is called once per frame
	void Update ()
	{
		distance = CalcDistance ();
	}

	float CalcDistance ()
	{
		if (unit != null)
		{
			// Squared, so a 3-unit gap reads 9.
			return (Camera.main.transform.position - unit.transform.position).sqrMagnitude;
		}

		return 0;
	}
}
