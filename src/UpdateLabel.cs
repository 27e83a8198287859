/*
 * Keeps one of four corner labels visible. Each ChangeLabel message sends its text to that
 * corner's label and tells the other three to hide. The four handlers differ only in which label
 * they show.
 */
using UnityEngine;

public class UpdateLabel : MonoBehaviour
{
    [SerializeField] private GameObject labelBL;
    [SerializeField] private GameObject labelBR;
    [SerializeField] private GameObject labelTL;
    [SerializeField] private GameObject labelTR;
    
    private void Start ()
    {
        // Each label object must carry a receiver such as LabelListener, since these SendMessage
        // calls require one.
        Messenger<string>.AddListener("ChangeLabelBL", OnChangeLabelBL);
        Messenger<string>.AddListener("ChangeLabelBR", OnChangeLabelBR);
        Messenger<string>.AddListener("ChangeLabelTL", OnChangeLabelTL);
        Messenger<string>.AddListener("ChangeLabelTR", OnChangeLabelTR);
    }

    /// <summary>
    /// For example, a BottomLeft LabelTrigger with text Gate shows Gate in the bottom-left label
    /// and plays the other three labels' tweens in reverse.
    /// </summary>
    private void OnChangeLabelBL(string msg)
    {
        labelBL.SendMessage("OnChangeLabel", msg);
        labelBR.SendMessage("OnHideLabel");
        labelTR.SendMessage("OnHideLabel");
        labelTL.SendMessage("OnHideLabel");
    }
	
	private void OnChangeLabelBR(string msg)
    {
        labelBR.SendMessage("OnChangeLabel", msg);
        labelBL.SendMessage("OnHideLabel");
        labelTR.SendMessage("OnHideLabel");
        labelTL.SendMessage("OnHideLabel");
    }
	
	private void OnChangeLabelTL(string msg)
    {
        labelTL.SendMessage("OnChangeLabel", msg);
        labelBR.SendMessage("OnHideLabel");
        labelTR.SendMessage("OnHideLabel");
        labelBL.SendMessage("OnHideLabel");
    }
	
	private void OnChangeLabelTR(string msg)
    {
        labelTR.SendMessage("OnChangeLabel", msg);
        labelBR.SendMessage("OnHideLabel");
        labelBL.SendMessage("OnHideLabel");
        labelTL.SendMessage("OnHideLabel");
    }
}
