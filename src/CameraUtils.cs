/*
 * Static helpers that turn a screen point into a world position: either a point on the y = 0
 * plane, or the first object hit on a chosen set of layers.
 */
using UnityEngine;

public class CameraUtils : MonoBehaviour 
{
	public static Vector3 GetWorldPos(Camera camera, Vector2 screenPos)
	{
		Ray camRay = camera.ScreenPointToRay(screenPos);
		// Solves origin.y + lambda * direction.y = 0. For example, origin y 10 and direction y
		// -0.5 give lambda 20. A horizontal ray gives an infinite or NaN lambda.
		float lambda = -camRay.origin.y / camRay.direction.y;
        return camRay.GetPoint(lambda);
    }

    public static GameObject PickObject(Camera camera, Vector2 screenPos) 
    {
        // Without a camera no ray can be built, so the method returns null.
        if (camera == null) { return null; }

        Ray camRay = camera.ScreenPointToRay(screenPos);
        RaycastHit hit;

        // Combines the Minion, Item, Ground and Wall layers, so the raycast ignores every other
        // layer.
        LayerMask mask = (
            (1 << LayerMask.NameToLayer("Minion")) |
            (1 << LayerMask.NameToLayer("Item")) |
            (1 << LayerMask.NameToLayer("Ground")) |
            (1 << LayerMask.NameToLayer("Wall")));


        if (Physics.Raycast(camRay, out hit, Mathf.Infinity, mask)) 
        {
            return hit.collider.gameObject;
        }

        return null;
    }
}
