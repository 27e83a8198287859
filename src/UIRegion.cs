/*
 * Reports whether a screen position hits anything on the UICamera's event layers, using the camera
 * found among this object's children and that camera's viewport, layer mask and distance settings.
 */
using UnityEngine;

public class UIRegion : MonoBehaviour {
    private UICamera _uiCamera;

    void Start()
    {
        _uiCamera = GetComponentInChildren<UICamera>();
    }

    public bool isUIWidget( Vector2 position )
    {
        // Before Start runs, or when there is no UICamera child, every position counts as not over
        // UI.
        if (_uiCamera == null) return false;

        // If we are disabled, UI input is not used
        if (!_uiCamera.enabled || !_uiCamera.gameObject.active) return false;

        Camera cachedCamera = _uiCamera.cachedCamera;

        // Skip events outside the camera's viewport
        Vector3 pos = cachedCamera.ScreenToViewportPoint( position );
        // Viewport coordinates run from 0 to 1 across the camera's rect, so a point outside the
        // rect is rejected before any raycast.
        if (pos.x < 0f || pos.x > 1f || pos.y < 0f || pos.y > 1f) return false;

        // Raycast into the screen
        Ray ray = cachedCamera.ScreenPointToRay( position );

        // Only layers that the camera both renders and accepts events from can be hit.
        int mask = cachedCamera.cullingMask & (int)_uiCamera.eventReceiverMask;
        // A rangeDistance of zero or less falls back to the full clip range: near 0.3 and far 1000
        // give 999.7.
        float dist = (_uiCamera.rangeDistance > 0f ? _uiCamera.rangeDistance : cachedCamera.farClipPlane - cachedCamera.nearClipPlane);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, dist, mask))
        {
            return true;
        }

        return false;
    }
}
