using UnityEngine;

public class TweenAwakeAlpha : MonoBehaviour
{
    private void Awake ()
    {
        var tex = GetComponent<UIWidget>();
        // The widget starts fully transparent and needs a UIWidget on this object.
        tex.alpha = 0;
    }
}
