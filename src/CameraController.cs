using UnityEngine;

/// <summary>
/// The dungeon camera rig, tagged "CameraController": this object is the point looked at and the
/// camera is its child, IdealDistance away along the child's start offset. Two-finger drags pan
/// (allowPanning), pinches zoom (allowPinchZoom) and one-finger drags turn the rig unless a unit is
/// being dragged. The view eases toward IdealPanOffset and IdealDistance every frame.
/// </summary>
public class CameraController : MonoBehaviour {
	public bool allowPanning = true;
	public bool allowPinchZoom = true;
	/// <summary>
	/// World units per pixel of drag, per pinch pixel, and degrees per pixel of drag.
	/// </summary>
	public float panSpeed = 0.1f;
	public float zoomSpeed = 0.1f;
	public float rotateSpeed = 0.5f;
	public float minDistance = 10f;
	public float maxDistance = 100f;
	/// <summary>
	/// How fast the view follows the ideal values; about this share of the way each second.
	/// </summary>
	public float smoothing = 5f;

	public bool IsDraggingUnit { get; set; }
	/// <summary>
	/// Offset of the rig from where it started.
	/// </summary>
	public Vector3 IdealPanOffset { get; set; }
	public float IdealDistance { get; set; }

	private Transform _transform;
	private Transform cameraTransform;
	private Vector3 startPosition;
	private Quaternion startRotation;
	private Vector3 zoomDirection;
	private float startDistance;
	private Vector3 panOffset;
	private float distance;

	void Awake() {
		_transform = transform;
		cameraTransform = GetComponentInChildren<Camera>().transform;
		startPosition = _transform.position;
		startRotation = _transform.rotation;
		startDistance = cameraTransform.localPosition.magnitude;
		zoomDirection = cameraTransform.localPosition.normalized;
		distance = startDistance;
		ResetCamera();
	}

	void OnEnable() {
		FingerGestures.OnDragMove += OnDragMove;
		FingerGestures.OnTwoFingerDragMove += OnTwoFingerDragMove;
		FingerGestures.OnPinchMove += OnPinchMove;
	}

	void OnDisable() {
		FingerGestures.OnDragMove -= OnDragMove;
		FingerGestures.OnTwoFingerDragMove -= OnTwoFingerDragMove;
		FingerGestures.OnPinchMove -= OnPinchMove;
	}

	/// <summary>
	/// Back to the start pan, distance and heading; the view eases there.
	/// </summary>
	public void ResetCamera() {
		IdealPanOffset = Vector3.zero;
		IdealDistance = startDistance;
		_transform.rotation = startRotation;
	}

	void OnDragMove(Vector2 fingerPos, Vector2 delta) {
		if (IsDraggingUnit) {
			return;
		}
		_transform.Rotate(0f, delta.x * rotateSpeed, 0f, Space.World);
	}

	/// <summary>
	/// The ground follows the fingers, so the rig moves against the drag, on the ground plane.
	/// </summary>
	void OnTwoFingerDragMove(Vector2 fingerPos, Vector2 delta) {
		if (!allowPanning) {
			return;
		}
		Vector3 right = _transform.right;
		right.y = 0f;
		right.Normalize();
		Vector3 forward = Vector3.Cross(right, Vector3.up);
		IdealPanOffset -= (right * delta.x + forward * delta.y) * panSpeed;
	}

	/// <summary>
	/// Spreading the fingers (positive delta) brings the camera closer.
	/// </summary>
	void OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta) {
		if (!allowPinchZoom) {
			return;
		}
		IdealDistance = Mathf.Clamp(IdealDistance - delta * zoomSpeed, minDistance, maxDistance);
	}

	void LateUpdate() {
		float t = smoothing * Time.deltaTime;
		panOffset = Vector3.Lerp(panOffset, IdealPanOffset, t);
		distance = Mathf.Lerp(distance, IdealDistance, t);
		_transform.position = startPosition + panOffset;
		cameraTransform.localPosition = zoomDirection * distance;
	}
}
