/*
 * Logs every UI event message this object receives, prefixed with the object's name and the event.
 */
using UnityEngine;

public class UIEvents : MonoBehaviour
{
    string n;

    void Start ()
    {
        // Cached in Start, so events that arrive before Start log without the name.
        n = transform.name;
    }

    void OnHover(bool isOver)
    {
        Debug.Log(n + " : OnHover : " + isOver);
    }

    void OnPress(bool pressed)
    {
        Debug.Log(n + " : OnPress : " + pressed);
    }

    void OnClick()
    {
        Debug.Log(n + " : OnClick : ");
    }

    void OnSelect(bool selected)
    {
        Debug.Log(n + " : OnSelect : " + selected);
    }

    void OnDrag(Vector2 delta)
    {
        Debug.Log(n + " : OnDrag : " + delta);
    }

    void OnDrop(GameObject go)
    {
        Debug.Log(n + " : OnDrop : " + go);
    }

    void OnInput(string text)
    {
        Debug.Log(n + " : OnInput : " + text);
    }

    void OnSubmit()
    {
        Debug.Log(n + " : OnSubmit : ");
    }
}
