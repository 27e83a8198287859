/*
 * Performs one window action on click. Show opens nextPanel, broadcasts the options keyboard off
 * and tells the panel to choose its initial keyboard selection. GoBack and Close pass straight to
 * UIWindow.
 */
using UnityEngine;

public class UIWindowButton : MonoBehaviour {
	[SerializeField] private UIWindowAction action;
	[SerializeField] private UIPanel nextPanel;

    public bool ShowNextButton
    {
        // True only for Show, the one action that opens another panel.
        get { return action == UIWindowAction.Show; }
    }

	private void Start() {
		// Checking in Start makes a missing panel fail when the scene starts rather than on the
		// first click.
		if(action == UIWindowAction.Show && nextPanel == null) {
			throw new UnassignedReferenceException("Must have nextPanel assigned for action of Show");
		}
	}

	private void OnClick() {
		if(action == UIWindowAction.Show) {
			UIWindow.Show(nextPanel);
            Messenger<bool>.Broadcast("OptionKeyboardActive", false);
			nextPanel.SendMessage("OnInitialKeyboardSelected", SendMessageOptions.DontRequireReceiver);
		} else if(action == UIWindowAction.GoBack) {
			UIWindow.GoBack();
		} else if(action == UIWindowAction.Close) {
			UIWindow.Close();
		}
	}
}
