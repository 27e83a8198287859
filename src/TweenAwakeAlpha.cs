using UnityEngine;

/// <summary>
/// Makes this object's UI widget fully transparent on Awake. The object needs a UIWidget component.
/// </summary>
public class TweenAwakeAlpha : MonoBehaviour
{
    private void Awake ()
    {
        var widget = GetComponent<UIWidget>();
        widget.alpha = 0;
    }
}
