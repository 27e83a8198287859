// Stand-in for Camera Path's CameraPathBezierAnimator (replacement: no path here; the animation's progress advances with time).
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour {
	// Seconds from start to end of the path.
	public float pathTime = 10f;
	public float percentage;
	public bool isPlaying { get; private set; }

	public void Play() {
		isPlaying = true;
	}

	void Update() {
		if (!isPlaying) return;
		percentage = Mathf.Min(1f, percentage + Time.deltaTime / pathTime);
		if (percentage >= 1f) isPlaying = false;
	}
}
