/*
 * Rotates a dial about its Z axis while the player drags on any of four corner colliders. A press
 * on a corner records the starting rotation and resets the drag signs. Each drag step turns the
 * dial by half the sign-weighted sum of the drag delta, times speed. The sign of each delta axis
 * depends on which corner the pointer last hit. The rotation goes to target when it is set,
 * otherwise to this transform, and dragging cancels the click the touch would otherwise send.
 */
using UnityEngine;

public class UIRotatingMenu : MonoBehaviour
{
    public enum Axis
    {
        XAxis,
        YAxis,
        ZAxis
    }

    public float speed = 1f;
    public Axis whichAxis = Axis.YAxis;
    public Transform target;

    public Collider topRight;
    public Collider bottomRight;
    public Collider bottomLeft;
    public Collider topLeft;
    public UISelectionButton selectionButton;

    public int slices;

    /// <summary>
    /// mTrans caches this transform in Start; initialRot holds the rotation at the start of the
    /// current drag.
    /// </summary>
    private Transform mTrans;
    private Quaternion initialRot;
    private float sliceDegrees;
    private UISprite selectionSprite;

    /// <summary>
    /// Signs applied to the x and y parts of each drag delta; both are reset to 1 in Start and on
    /// every press.
    /// </summary>
    private int directionalBiasX;
    private int directionalBiasY;

    private void Start()
    {
        mTrans = transform;
        directionalBiasX = 1;
        directionalBiasY = 1;
        if (slices > 0) {
            // This is integer division: 8 slices give 45, but 7 slices give 51 rather than 51.43.
            // Zero or negative slices leave it at 0.
            sliceDegrees = 360 / slices;
        }

        // All four corners share the same handlers, so a drag that starts on any corner turns the
        // same dial.
        UIEventListener.Get(topRight.gameObject).onPress += OnPress;
        UIEventListener.Get(topRight.gameObject).onDrag += OnDrag;
        UIEventListener.Get(bottomRight.gameObject).onPress += OnPress;
        UIEventListener.Get(bottomRight.gameObject).onDrag += OnDrag;
        UIEventListener.Get(bottomLeft.gameObject).onPress += OnPress;
        UIEventListener.Get(bottomLeft.gameObject).onDrag += OnDrag;
        UIEventListener.Get(topLeft.gameObject).onPress += OnPress;
        UIEventListener.Get(topLeft.gameObject).onDrag += OnDrag;

        selectionSprite = selectionButton.GetComponentInChildren<UISprite>();
    }

    private void OnDrag(GameObject caller, Vector2 delta)
    {
        // Stops the touch from ending in a click, so releasing a drag over a button does not
        // activate it.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

        var lastHit = UICamera.lastHit.collider;
        // A hit on the selection button, or on nothing, keeps the last signs, so the direction
        // does not flip while the pointer passes over the selection button.
        if (lastHit != null && lastHit != selectionButton.collider) {
            bool topHit = lastHit == topLeft || lastHit == topRight;
            bool rightHit = lastHit == topRight || lastHit == bottomRight;
            // Top corners negate x and left corners negate y. For example, a drag of (4, 2) on
            // topRight gives -4 + 2 = -2, while on bottomLeft it gives 4 - 2 = 2.
            directionalBiasX = topHit ? -1 : 1;
            directionalBiasY = rightHit ? 1 : -1;
        }
        float deltaForAxes = directionalBiasX * delta.x;
        deltaForAxes += directionalBiasY * delta.y;

        // With speed 1, a combined delta of -2 turns the dial by -1 degree about Z.
        var mag = (0.5f * deltaForAxes) * speed;

        var deltaRot = Quaternion.Euler(0, 0, mag);
        Quaternion newRot;
        if (target != null)
        {
            // normally, we would be task to apply a rotation using quaternoin*quaternion, 
            // unity is doing some work under the covers that forces us to use this order of
            // q*q
            target.localRotation = deltaRot * target.localRotation;

            // will be useful in releasing the rotation
            newRot = target.localRotation;
        }
        else
        {
            mTrans.localRotation = deltaRot * mTrans.localRotation;

            // will be useful in releasing the rotation
            newRot = mTrans.localRotation;
        }

        float directionRot = calcAngle(initialRot, newRot);
        float diff = Quaternion.Angle(initialRot, newRot);
    }

    /// <summary>
    /// Returns the signed angle in degrees from A to B, found from where each rotation sends the up
    /// vector in the XY plane. Atan2(x, y) measures from +Y, and DeltaAngle wraps the result into
    /// -180 to 180, so 170 to -170 gives 20, not -340.
    /// </summary>
    private float calcAngle(Quaternion rotationA, Quaternion rotationB)
    {
        Vector3 testAngle1 = rotationA * Vector3.up;
        Vector3 testAngle2 = rotationB * Vector3.up;
        // atan2 returns -PI to PI, so this is actually arctan((testAngle1[0]*testAngle2[1]-testAngle1[1]*testAngle2[0])
        // / (testAngle1[0]*testAngle2[0]+testAngle1[1]*testAngle2[1]));

        float orig = Mathf.Atan2(testAngle1.x, testAngle1.y) * Mathf.Rad2Deg;
        float dest = Mathf.Atan2(testAngle2.x, testAngle2.y) * Mathf.Rad2Deg;
        float angle = Mathf.DeltaAngle(orig, dest);
        return angle;
    }

    private void OnPress(GameObject caller, bool pressed) {
		if(pressed) {
			beginDrag();
		}
	}
	
    /// <summary>
    /// Both signs return to 1 until a drag step sees a corner hit and sets them again.
    /// </summary>
    private void beginDrag() {
        directionalBiasX = 1;
        directionalBiasY = 1;
        if (target != null)
            initialRot = target.localRotation;
        else
            initialRot = mTrans.localRotation;
    }
}
