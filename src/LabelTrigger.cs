/*
 * When a collider enters, broadcasts this trigger's text on the message for its chosen screen
 * corner. UpdateLabel listens to all four messages and shows the text in that corner.
 */
using UnityEngine;

public class LabelTrigger : MonoBehaviour
{
    public enum LabelLocation
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft
    }

    [SerializeField] private LabelLocation label;
    [SerializeField] private string text;

    private void OnTriggerEnter(Collider other)
    {
        // Each corner maps to its own message name. For example, BottomLeft sends ChangeLabelBL,
        // which UpdateLabel handles with OnChangeLabelBL.
        switch (label)
        {
            case LabelLocation.BottomLeft:
                Messenger<string>.Broadcast("ChangeLabelBL", text);
                break;
            case LabelLocation.BottomRight:
                Messenger<string>.Broadcast("ChangeLabelBR", text);
                break;
            case LabelLocation.TopLeft:
                Messenger<string>.Broadcast("ChangeLabelTL", text);
                break;
            case LabelLocation.TopRight:
                Messenger<string>.Broadcast("ChangeLabelTR", text);
                break;
        }
    }
}
