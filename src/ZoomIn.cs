using UnityEngine;

public class ZoomIn : MonoBehaviour {

    private CameraController cc;
    private Vector3 startPos;
    [SerializeField] private Vector3 endPos;
    [SerializeField] private float distance;

    private float startTime;
    private float journeyLength;
    private float startDistance;

    private bool doLerp;

    [SerializeField] private float speed = 1.0f;

    void OnHandleUserInput(TutorialStep step) {
        
        cc = step.cameraController;

        startPos = cc.IdealPanOffset;
        startDistance = cc.IdealDistance;
        startTime = Time.time;
        // Speed is in distance units per second. For example, from 20 to 10 at speed 5 takes 2 s.
        journeyLength = Mathf.Abs(startDistance - distance);

        doLerp = true;
    }
	
    void Update() {

        if (!doLerp) {
            return;
        }

        float distCovered = (Time.time - startTime) * speed;
        // Pan offset and distance share one fraction, so they move together. Lerp clamps the
        // fraction to 0..1.
        // With no distance to cover the journey is done at once.
        float fracJourney = journeyLength > 0f ? distCovered / journeyLength : 1f;

        float smoothedDist = Mathf.Lerp(startDistance, distance, fracJourney);
        Vector3 smoothedPos = Vector3.Lerp(startPos, endPos, fracJourney);

        // zoom controller is listening for input
        cc.IdealPanOffset = smoothedPos;
        cc.IdealDistance = smoothedDist;

        // The step advances once the journey is covered, whatever the controller made of the
        // values.
        if (fracJourney >= 1f) {
            TutorialManager.Instance.NeedsToWait = false;
            doLerp = false;
        }
    }
}
