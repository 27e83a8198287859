/*
 * Subclasses UIDraggableCamera without adding members; RequireComponent keeps a Camera on the same
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UIDraggableCameraItemBased : UIDraggableCamera
{
}
